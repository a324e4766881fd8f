using System;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.CLI;

public class UiDialogs : IUiDialogs
{
	public Boolean ShowOpenFileDialog(String defaultExtension, String filter, String initialDirectory, out String selectedFilePath)
	{
		Console.WriteLine("Open File: ");
		selectedFilePath = Console.ReadLine();
		// An empty entry, or the end of input, counts as a cancel. Extension, filter and directory are not used at the
		// prompt.
		return !String.IsNullOrEmpty(selectedFilePath);
	}

	public Boolean ShowSaveFileDialog(String defaultExtension, String filter, String initialDirectory, out String selectedFilePath)
	{
		Console.WriteLine("Save File: ");
		selectedFilePath = Console.ReadLine();
		// As with opening, an empty path or the end of input means the user declined to save.
		return !String.IsNullOrEmpty(selectedFilePath);
	}

	public void MessageBoxShow(String caption, String message)
	{
		Console.WriteLine(caption + ": " + message);
	}
}
