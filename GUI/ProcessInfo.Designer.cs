namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    partial class ProcessInfo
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
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Proc1", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Proc2", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("");
            this.ProcessInfoListView = new System.Windows.Forms.ListView();
            this.ThreadIdColumn = new System.Windows.Forms.ColumnHeader();
            this.StatusColumn = new System.Windows.Forms.ColumnHeader();
            this.WaitReasonColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // ProcessInfoListView
            // 
            this.ProcessInfoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ThreadIdColumn,
            this.StatusColumn,
            this.WaitReasonColumn});
            this.ProcessInfoListView.Dock = System.Windows.Forms.DockStyle.Fill;
            listViewGroup1.Header = "Proc1";
            listViewGroup1.Name = "listViewGroup1";
            listViewGroup2.Header = "Proc2";
            listViewGroup2.Name = "listViewGroup2";
            this.ProcessInfoListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            listViewItem1.Group = listViewGroup1;
            listViewItem2.Group = listViewGroup1;
            listViewItem3.Group = listViewGroup2;
            listViewItem4.Group = listViewGroup2;
            this.ProcessInfoListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.ProcessInfoListView.Location = new System.Drawing.Point(0, 0);
            this.ProcessInfoListView.Name = "ProcessInfoListView";
            this.ProcessInfoListView.Size = new System.Drawing.Size(567, 408);
            this.ProcessInfoListView.TabIndex = 0;
            this.ProcessInfoListView.UseCompatibleStateImageBehavior = false;
            this.ProcessInfoListView.View = System.Windows.Forms.View.Details;
            // 
            // ThreadIdColumn
            // 
            this.ThreadIdColumn.Text = "thread ID";
            // 
            // StatusColumn
            // 
            this.StatusColumn.Text = "status";
            this.StatusColumn.Width = 147;
            // 
            // WaitReasonColumn
            // 
            this.WaitReasonColumn.Text = "wait reason";
            this.WaitReasonColumn.Width = 175;
            // 
            // ProcessInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 408);
            this.Controls.Add(this.ProcessInfoListView);
            this.Name = "ProcessInfo";
            this.Text = "ProcessInfo";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView ProcessInfoListView;
        private System.Windows.Forms.ColumnHeader ThreadIdColumn;
        private System.Windows.Forms.ColumnHeader StatusColumn;
        private System.Windows.Forms.ColumnHeader WaitReasonColumn;
    }
}
