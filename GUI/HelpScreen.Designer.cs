namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    partial class HelpScreen
    {
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.HelpTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // HelpTextBox
            // 
            this.HelpTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelpTextBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.HelpTextBox.Multiline = true;
            this.HelpTextBox.Name = "HelpTextBox";
            this.HelpTextBox.ReadOnly = true;
            this.HelpTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // HelpScreen
            // 
            this.ClientSize = new System.Drawing.Size(700, 480);
            this.Controls.Add(this.HelpTextBox);
            this.Name = "HelpScreen";
            this.Text = "Help";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox HelpTextBox;
    }
}
