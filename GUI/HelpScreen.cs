using System.Windows.Forms;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    /// <summary>
    /// Shows the options and their meanings, read-only.
    /// </summary>
    public partial class HelpScreen : Form
    {
        public HelpScreen()
        {
            InitializeComponent();

            Icon = Properties.Resources.JFProcessTimeLogger;
            HelpTextBox.Text = CommandlineArguments.GetHelptext(90);
        }
    }
}
