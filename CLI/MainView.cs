/*
 * Implements the view interface on the console. The settings properties are plain storage that
 * other code reads and writes. Log lines, status changes and help are written to standard output,
 * and SetTitle sets the console window title. Control binding and the Enable methods have empty
 * bodies, and no code in this class raises the declared request events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.CLI;

public class MainView : IMainView
{
	public String PrimaryProcess
	{
		get;
		set;
	}

	public IEnumerable<String> AdditionalProcesses
	{
		get;
		set;
	}

	public String Group1
	{
		get;
		set;
	}

	public String Group2
	{
		get;
		set;
	}

	public String Infotext
	{
		get;
		set;
	}

	public String Logfile
	{
		get;
		set;
	}

	public FileInfo LogfileInfo
	{
		get;
		private set;
	}

	public Decimal StartTriggerCpuPercent
	{
		get;
		set;
	}

	public Decimal StartTriggerSeconds
	{
		get;
		set;
	}

	public Decimal StopTriggerCpuPercent
	{
		get;
		set;
	}

	public Boolean StopTriggerUiIsResponding
	{
		get;
		set;
	}

	public Boolean StopTriggerWaitForTitleChange
	{
		get;
		set;
	}

	public Decimal StopTriggerSeconds
	{
		get;
		set;
	}

	public Boolean ManualStartStopMode
	{
		get;
		set;
	}

	public Boolean KeepOnTop
	{
		get;
		set;
	}

	public void AddLogLine(String text)
	{
		Console.WriteLine(text);
	}

	public void SetTitle(String text)
	{
		// A null title counts as empty, so only the base title is set with no trailing separator.
		// For example, "run" gives "VALSALOR ProcessTimeLogger - run".
		text = text ?? String.Empty;
		Console.Title = "VALSALOR ProcessTimeLogger" + (text.Length > 0 ? " - " + text : "" );
	}

	public void ShowHelp()
	{
		// Help text is wrapped to the current console window width.
		Console.WriteLine(CommandlineArguments.GetHelptext(Console.WindowWidth));
	}

	public void ShowProcessInfo(Process process)
	{
		// A single process is wrapped in a one-element array so it goes through the collection
		// overload.
		ShowProcessInfo(new[] {process});
	}

	public void ShowProcessInfo(IEnumerable<Process> processes)
	{
		// Prints only a fixed notice; no details of the given processes are read or shown.
		Console.WriteLine("ShowProcessInfo is not implemented within the console app. sorry.");
	}

	/// <summary>
	/// The empty body means bindings have no effect in this view.
	/// </summary>
	public void BindControlProperty(MainViewControlName controlName, Object bindToObject, String bindToProperty)
	{
	}

	/// <summary>
	/// Callers may subscribe, but no code in this class invokes these events.
	/// </summary>
	public event EventHandler StartRequest;

	public event EventHandler StopRequest;

	public event EventHandler ManualStartStopValueChanged;

	public event EventHandler ResetRequest;

	public event EventHandler SaveToFileRequest;

	public event EventHandler LoadSettingsRequest;

	public event EventHandler SaveSettingsRequest;

	public event EventHandler SaveSettingsAsRequest;

	public event EventHandler ExitRequest;

	public event EventHandler ShowHelpRequest;

	public event EventHandler PrimaryProcessInfoRequest;

	public event EventHandler AdditionalProcessesInfoRequest;

	public void DisplayStatus(LoggerStatus loggerStatus)
	{
		// Writes the status as text from its ToString.
		Console.WriteLine("Status changed to: {0}", loggerStatus.ToString());
	}

	/// <summary>
	/// Empty, like the other Enable methods, so the given state is ignored.
	/// </summary>
	public void EnableStartRequest(Boolean state)
	{
	}

	public void EnableStopRequest(Boolean state)
	{
	}

	public void EnableResetRequest(Boolean state)
	{
	}

	public void EnableSaveToFileRequest(Boolean state)
	{
	}
}
