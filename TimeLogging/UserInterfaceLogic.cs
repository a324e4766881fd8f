/*
 * Presenter joining an IMainView to an IProcessTimeLogger. The constructor fills the view from the
 * parsed arguments and routes the logger's status changes and messages back to it. It turns each
 * view request into a logger call, a settings load or save, or a dialog. Settings pass from the
 * view to the logger only at Start. When a run finishes, the result line is built from the view
 * and the logger, shown, appended to the log file, and kept for Save to file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI
{
    /// <summary>
    /// Joins a view to the logger: hands the view's settings and requests on, and shows the
    /// logger's status, elapsed time and results.
    /// </summary>
    public class UserInterfaceLogic : IUserInterfaceLogic
    {
        private const string SettingsFilter = "Settings (*.txt)|*.txt|All files (*.*)|*.*";
        private const string LogFilter = "Log files (*.log)|*.log|All files (*.*)|*.*";

        private readonly IMainView view;
        private readonly IProcessTimeLogger processTimeLogger;
        private readonly IUiDialogs uiDialogs;

        // Every line shown in the view's log, for Save to file.
        private readonly List<string> logLines = new List<string>();

        // The settings file last loaded or saved; Save settings writes to it.
        private string settingsFile;

        public UserInterfaceLogic(IMainView view, CommandlineArguments arguments, IProcessTimeLogger processTimeLogger, IUiDialogs uiDialogs)
        {
            this.view = view;
            this.processTimeLogger = processTimeLogger;
            this.uiDialogs = uiDialogs;

            // Runs before the view's events are subscribed, so change events the view raises while
            // being filled reach no handler.
            ApplySettings(arguments);

            // A Form is an ISynchronizeInvoke, so with MainForm the samples and logger events run
            // on the UI thread. Any other view gives null, and the timer then fires on pool
            // threads.
            processTimeLogger.SynchronizingObject = view as ISynchronizeInvoke;
            processTimeLogger.StatusChanged += OnStatusChanged;
            processTimeLogger.Message += OnMessage;

            view.StartRequest += (s, e) => Start();
            view.StopRequest += (s, e) => processTimeLogger.Stop();
            // A switch during a run reaches the logger at once, and the logger's next sample
            // handles it.
            view.ManualStartStopValueChanged += (s, e) => processTimeLogger.ManualStartStopMode = view.ManualStartStopMode;
            view.ResetRequest += (s, e) => processTimeLogger.Reset();
            view.SaveToFileRequest += (s, e) => SaveLog();
            view.LoadSettingsRequest += (s, e) => LoadSettings();
            // settingsFile is null until a load or save, so Save settings then asks for a file, as
            // Save as does.
            view.SaveSettingsRequest += (s, e) => SaveSettings(settingsFile);
            view.SaveSettingsAsRequest += (s, e) => SaveSettings(null);
            view.ShowHelpRequest += (s, e) => view.ShowHelp();
            view.PrimaryProcessInfoRequest += (s, e) => ShowPrimaryProcessInfo();
            view.AdditionalProcessesInfoRequest += (s, e) => view.ShowProcessInfo(ProcessExtensions.ProcessExtensions.FindProcesses(view.AdditionalProcesses));
            // Dispose detaches from the logger before stopping it, so the closing view gets no
            // status change or log line.
            view.ExitRequest += (s, e) => Dispose();

            // The property name must match the logger's ElapsedTime property.
            view.BindControlProperty(MainViewControlName.ElapsedTime, processTimeLogger, "ElapsedTime");
            view.DisplayStatus(LoggerStatus.Stopped);
            view.EnableStartRequest(true);
            view.EnableStopRequest(false);
            view.EnableResetRequest(false);
            view.EnableSaveToFileRequest(false);
        }

        public event EventHandler Stopped;

        public void Start()
        {
            // Settings are copied at each Start, so edits between runs apply to the next one. The
            // groups, infotext and log file are not copied; they are read from the view when the
            // result is written, so changing them during a run changes the result line.
            processTimeLogger.PrimaryProcess = view.PrimaryProcess;
            processTimeLogger.AdditionalProcesses = view.AdditionalProcesses;
            processTimeLogger.StartTriggerCpuPercent = view.StartTriggerCpuPercent;
            processTimeLogger.StartTriggerSeconds = view.StartTriggerSeconds;
            processTimeLogger.StopTriggerCpuPercent = view.StopTriggerCpuPercent;
            processTimeLogger.StopTriggerSeconds = view.StopTriggerSeconds;
            processTimeLogger.StopTriggerUiIsResponding = view.StopTriggerUiIsResponding;
            processTimeLogger.StopTriggerWaitForTitleChange = view.StopTriggerWaitForTitleChange;
            processTimeLogger.ManualStartStopMode = view.ManualStartStopMode;

            view.EnableStartRequest(false);
            view.EnableStopRequest(true);
            view.EnableResetRequest(false);
            // The logger's Start raises the change to WaitingForStart, which only updates the
            // light. A missing primary shows up with the first sample as Stopped.
            processTimeLogger.Start();
        }

        public void Dispose()
        {
            processTimeLogger.StatusChanged -= OnStatusChanged;
            processTimeLogger.Message -= OnMessage;
            processTimeLogger.Stop();
        }

        private void OnStatusChanged(object sender, EventArgs e)
        {
            var status = processTimeLogger.Status;
            view.DisplayStatus(status);
            // Intermediate statuses only change the light; the buttons stay as Start set them.
            if (status != LoggerStatus.Finished && status != LoggerStatus.Stopped) { return; }

            if (status == LoggerStatus.Finished)
            {
                // The fields are: the time of writing (not of the start) in invariant 'yyyy-MM-dd
                // HH:mm:ss', the view's groups and infotext, the primary process, and the elapsed
                // time in 'c' form. For example, 90.5 s gives '00:01:30.5000000'.
                var line = string.Join(";", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), view.Group1, view.Group2, view.Infotext, processTimeLogger.PrimaryProcess, processTimeLogger.ElapsedTime.ToString("c"));
                AddLogLine(line);
                // With an empty log file setting, the line is only shown. Otherwise it is
                // appended, and the file is created if needed.
                if (!string.IsNullOrEmpty(view.Logfile)) { File.AppendAllText(view.Logfile, line + Environment.NewLine); }
            }

            view.EnableStartRequest(true);
            view.EnableStopRequest(false);
            view.EnableResetRequest(true);
            // Messages count too, so a run that ended with only a 'not running' message can still
            // be saved.
            view.EnableSaveToFileRequest(logLines.Count > 0);
            Stopped?.Invoke(this, EventArgs.Empty);
        }

        private void OnMessage(object sender, string message)
        {
            // Messages go through the same list, so the saved log holds them between the result
            // lines.
            AddLogLine(message);
        }

        private void AddLogLine(string line)
        {
            logLines.Add(line);
            view.AddLogLine(line);
        }

        private void SaveLog()
        {
            string file;
            // Writes every line shown so far, replacing the file's content. A cancelled dialog
            // writes nothing.
            if (uiDialogs.ShowSaveFileDialog("log", LogFilter, string.Empty, out file)) { File.WriteAllLines(file, logLines); }
        }

        private void LoadSettings()
        {
            string file;
            if (!uiDialogs.ShowOpenFileDialog("txt", SettingsFilter, string.Empty, out file)) { return; }

            // One bad line rejects the whole file and leaves the view as it was.
            var arguments = CommandlineArguments.Parse(File.ReadAllLines(file));
            if (arguments == null)
            {
                uiDialogs.MessageBoxShow("Load settings", "The file does not hold valid settings: " + file);
                return;
            }

            // Options missing from the file reset to their defaults instead of keeping the view's
            // values.
            ApplySettings(arguments);
            settingsFile = file;
            view.SetTitle(Path.GetFileName(file));
        }

        /// <summary>
        /// Writes the view's settings to the file; with none, the user picks one first.
        /// </summary>
        private void SaveSettings(string file)
        {
            // With no file given and the dialog cancelled, nothing is written.
            if (file == null && !uiDialogs.ShowSaveFileDialog("txt", SettingsFilter, string.Empty, out file)) { return; }

            // Help is left false, so '-help' never ends up in a settings file.
            var settings = new CommandlineArguments
            {
                PrimaryProcess = view.PrimaryProcess,
                AdditionalProcesses = view.AdditionalProcesses,
                Group1 = view.Group1,
                Group2 = view.Group2,
                Infotext = view.Infotext,
                Logfile = view.Logfile,
                StartTriggerCpuPercent = view.StartTriggerCpuPercent,
                StartTriggerSeconds = view.StartTriggerSeconds,
                StopTriggerCpuPercent = view.StopTriggerCpuPercent,
                StopTriggerSeconds = view.StopTriggerSeconds,
                StopTriggerUiIsResponding = view.StopTriggerUiIsResponding,
                StopTriggerWaitForTitleChange = view.StopTriggerWaitForTitleChange,
                ManualStartStopMode = view.ManualStartStopMode,
                KeepOnTop = view.KeepOnTop
            };
            File.WriteAllLines(file, settings.ToLines());
            settingsFile = file;
            view.SetTitle(Path.GetFileName(file));
        }

        private void ApplySettings(CommandlineArguments arguments)
        {
            // Overwrites every setting. With MainForm, setting KeepOnTop and ManualStartStopMode
            // also fires their check box handlers.
            view.PrimaryProcess = arguments.PrimaryProcess;
            view.AdditionalProcesses = arguments.AdditionalProcesses;
            view.Group1 = arguments.Group1;
            view.Group2 = arguments.Group2;
            view.Infotext = arguments.Infotext;
            view.Logfile = arguments.Logfile;
            view.StartTriggerCpuPercent = arguments.StartTriggerCpuPercent;
            view.StartTriggerSeconds = arguments.StartTriggerSeconds;
            view.StopTriggerCpuPercent = arguments.StopTriggerCpuPercent;
            view.StopTriggerSeconds = arguments.StopTriggerSeconds;
            view.StopTriggerUiIsResponding = arguments.StopTriggerUiIsResponding;
            view.StopTriggerWaitForTitleChange = arguments.StopTriggerWaitForTitleChange;
            view.ManualStartStopMode = arguments.ManualStartStopMode;
            view.KeepOnTop = arguments.KeepOnTop;
        }

        private void ShowPrimaryProcessInfo()
        {
            // Looks the name up again from the view's current text, not from the process the
            // logger is watching.
            var primary = ProcessExtensions.ProcessExtensions.FindProcesses(new[] { view.PrimaryProcess }).FirstOrDefault();
            if (primary == null)
            {
                uiDialogs.MessageBoxShow("Process info", "The primary process '" + view.PrimaryProcess + "' is not running.");
                return;
            }

            view.ShowProcessInfo(primary);
        }
    }
}
