/*
 * Wraps Windows Forms dialogs behind the dialog interface. The open and save methods each build a
 * configured file dialog, show it modally and return whether the user confirmed, handing back the
 * chosen path or an empty string.
 */
using System.Windows.Forms;
using VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
  public class UiDialogs : IUiDialogs
  {
    /// <summary> Build generic file open-dialog.</summary>
    public bool ShowOpenFileDialog(string defaultExtension, string filter, string initialDirectory, out string selectedFilePath)
    {
      var openFileDialog = new OpenFileDialog { AutoUpgradeEnabled = true, Filter = filter, DefaultExt = defaultExtension, ValidateNames = true, InitialDirectory = initialDirectory };

      // Any result other than OK, such as Cancel or closing the window, counts as no selection.
      if (openFileDialog.ShowDialog() != DialogResult.OK)
      {
        // An out parameter must be assigned on every path, so a refused dialog yields an empty
        // string.
        selectedFilePath = string.Empty;
        return false;
      }
      selectedFilePath = openFileDialog.FileName;
      return true; 
    }

    /// <summary> Build generic file save-dialog.</summary>
    public bool ShowSaveFileDialog(string defaultExtension, string filter, string initialDirectory, out string selectedFilePath)
    {
      var saveFileDialog = new SaveFileDialog { AutoUpgradeEnabled = true, Filter = filter, DefaultExt = defaultExtension, ValidateNames = true, InitialDirectory = initialDirectory };

      if (saveFileDialog.ShowDialog() != DialogResult.OK)
      {
        selectedFilePath = string.Empty;
        return false;
      }
      selectedFilePath = saveFileDialog.FileName;
      return true;
    }

    /// <summary> Build generic message box.</summary>
    public void MessageBoxShow(string caption, string message)
    {
      // MessageBox.Show takes the text first and the caption second, the reverse of this method's
      // parameter order.
      MessageBox.Show(message, caption);
    }
  }
}
