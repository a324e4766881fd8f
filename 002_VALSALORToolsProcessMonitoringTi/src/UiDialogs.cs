using System;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.CLI;

public class UiDialogs : IUiDialogs
{
	public Boolean ShowOpenFileDialog(String defaultExtension, String filter, String initialDirectory, out String selectedFilePath)
	{
		Console.WriteLine("Open File: ");
		selectedFilePath = Console.ReadLine();
		// An empty entry counts as a cancel. Extension, filter and directory are not used at the
		// prompt.
		return selectedFilePath != String.Empty;
	}

	public Boolean ShowSaveFileDialog(String defaultExtension, String filter, String initialDirectory, out String selectedFilePath)
	{
		Console.WriteLine("Save File: ");
		selectedFilePath = Console.ReadLine();
		// As with opening, an empty path means the user declined to save.
		return selectedFilePath != String.Empty;
	}

	public void MessageBoxShow(String caption, String message)
	{
		Console.WriteLine(caption + ": " + message);
	}
}
