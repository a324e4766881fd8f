namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI
{
    public interface IUiDialogs
    {
        /// <summary>False, with an empty path, when the user cancels.</summary>
        bool ShowOpenFileDialog(string defaultExtension, string filter, string initialDirectory, out string selectedFilePath);

        /// <summary>False, with an empty path, when the user cancels.</summary>
        bool ShowSaveFileDialog(string defaultExtension, string filter, string initialDirectory, out string selectedFilePath);

        void MessageBoxShow(string caption, string message);
    }
}
