namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    partial class MultiProcessSelectComboEditor
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.AdditionalProcessesSelect = new System.Windows.Forms.TextBox();
            this.AdditionalProcessesSelectDropbox = new ProcessSelectUltraComboEditor();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AdditionalProcessesSelectDropbox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.AdditionalProcessesSelect);
            this.panel1.Controls.Add(this.AdditionalProcessesSelectDropbox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(521, 20);
            this.panel1.TabIndex = 12;
            // 
            // AdditionalProcessesSelect
            // 
            this.AdditionalProcessesSelect.Location = new System.Drawing.Point(0, 0);
            this.AdditionalProcessesSelect.Name = "AdditionalProcessesSelect";
            this.AdditionalProcessesSelect.Size = new System.Drawing.Size(297, 20);
            this.AdditionalProcessesSelect.TabIndex = 7;
            // 
            // AdditionalProcessesSelectDropbox
            // 
            this.AdditionalProcessesSelectDropbox.AllowMultiSelect = true;
            this.AdditionalProcessesSelectDropbox.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.AdditionalProcessesSelectDropbox.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.AdditionalProcessesSelectDropbox.CheckedListSettings.ItemCheckArea = Infragistics.Win.ItemCheckArea.Item;
            this.AdditionalProcessesSelectDropbox.CheckedListSettings.ListSeparator = ";  ";
            this.AdditionalProcessesSelectDropbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AdditionalProcessesSelectDropbox.DropDownListWidth = 521;
            this.AdditionalProcessesSelectDropbox.Location = new System.Drawing.Point(0, 0);
            this.AdditionalProcessesSelectDropbox.Margin = new System.Windows.Forms.Padding(0);
            this.AdditionalProcessesSelectDropbox.MaxDropDownItems = 25;
            this.AdditionalProcessesSelectDropbox.Name = "AdditionalProcessesSelectDropbox";
            this.AdditionalProcessesSelectDropbox.Size = new System.Drawing.Size(521, 21);
            this.AdditionalProcessesSelectDropbox.TabIndex = 8;
            // 
            // MultiProcessSelectComboEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "MultiProcessSelectComboEditor";
            this.Size = new System.Drawing.Size(521, 20);
            this.Resize += new System.EventHandler(this.MultiProcessSelectComboEditorResize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AdditionalProcessesSelectDropbox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox AdditionalProcessesSelect;
        private ProcessSelectUltraComboEditor AdditionalProcessesSelectDropbox;
    }
}
