/*
 * Shows a TimeSpan as hours, minutes and seconds on a segmented digital gauge, with dashes when
 * the value is zero.
 */
using System;
using System.Windows.Forms;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    public partial class TimeDisplayGauge : UserControl
    {
        TimeSpan value;

        public TimeDisplayGauge()
        {
            InitializeComponent();
        }
        
        public TimeSpan Value
        {
            set
            {
                this.value = value;
                
                if (this.value != TimeSpan.Zero) {
                    // Uses the Hours component, 0 to 23, so whole days are not shown: 1 day 2 h 3
                    // min 4 s gives 02:03:04.
                    SegmentedDigitalGauge.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", value.Hours, value.Minutes, value.Seconds);
                }
                else {
                    SegmentedDigitalGauge.Text = "--:--:--";
                }
            }
            
            get { return this.value; }
        }
        
        public void Reset()
        {
            // Zero is the value that the setter shows as --:--:--.
            Value = TimeSpan.Zero;
        }
        
        private Infragistics.UltraGauge.Resources.SegmentedDigitalGauge SegmentedDigitalGauge
        {
            // The designer adds exactly one gauge, so index 0 is the digital gauge.
            get { return (Infragistics.UltraGauge.Resources.SegmentedDigitalGauge)this.GaugeControl.Gauges[0]; }
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
