// Stand-in for the Infragistics gauge: only the members that this project calls, on Windows Forms.
// A segmented digital gauge is drawn as its text in the colour of its first brush.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.UltraGauge.Resources;

namespace Infragistics.UltraGauge.Resources
{
    public class SolidFillBrushElement
    {
        public Color Color { get; set; }
    }

    public class SegmentedDigitalGauge
    {
        private string text;

        internal Control Owner { get; set; }

        /// <summary>
        /// Digits is stored but never used when drawing in this stub. In Infragistics it sets how
        /// many segment cells the gauge shows.
        /// </summary>
        public int Digits { get; set; }

        public List<SolidFillBrushElement> FontBrushElements { get; } = new List<SolidFillBrushElement>();

        public string Text
        {
            get { return text; }
            set { text = value; Owner?.Invalidate(); }
        }
    }
}

namespace Infragistics.Win.UltraWinGauge
{
    public class UltraGauge : Control
    {
        public UltraGauge()
        {
            Gauges = new GaugeCollection(this);
            DoubleBuffered = true;
        }

        public GaugeCollection Gauges { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var font = new Font(FontFamily.GenericMonospace, Height * 0.6f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                foreach (var gauge in Gauges)
                {
                    using (var brush = new SolidBrush(gauge.FontBrushElements.Count > 0 ? gauge.FontBrushElements[0].Color : ForeColor))
                    {
                        e.Graphics.DrawString(gauge.Text, font, brush, ClientRectangle, format);
                    }
                }
            }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
    }

    public class GaugeCollection : Collection<SegmentedDigitalGauge>
    {
        private readonly Control owner;

        internal GaugeCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, SegmentedDigitalGauge item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }
}
