namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    partial class TimeDisplayGauge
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
            Infragistics.UltraGauge.Resources.SegmentedDigitalGauge segmentedDigitalGauge1 = new Infragistics.UltraGauge.Resources.SegmentedDigitalGauge();
            Infragistics.UltraGauge.Resources.SolidFillBrushElement solidFillBrushElement1 = new Infragistics.UltraGauge.Resources.SolidFillBrushElement();
            this.GaugeControl = new Infragistics.Win.UltraWinGauge.UltraGauge();
            this.SuspendLayout();
            // 
            // GaugeControl
            // 
            this.GaugeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            segmentedDigitalGauge1.Digits = 6;
            solidFillBrushElement1.Color = System.Drawing.Color.DarkGreen;
            segmentedDigitalGauge1.FontBrushElements.Add(solidFillBrushElement1);
            segmentedDigitalGauge1.Text = "12:33:45";
            this.GaugeControl.Gauges.Add(segmentedDigitalGauge1);
            this.GaugeControl.Location = new System.Drawing.Point(0, 0);
            this.GaugeControl.Name = "GaugeControl";
            this.GaugeControl.Size = new System.Drawing.Size(177, 40);
            this.GaugeControl.TabIndex = 9;
            // 
            // TimeDisplayGauge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GaugeControl);
            this.Name = "TimeDisplayGauge";
            this.Size = new System.Drawing.Size(177, 40);
            this.ResumeLayout(false);
        }

        private Infragistics.Win.UltraWinGauge.UltraGauge GaugeControl;
    }
}
