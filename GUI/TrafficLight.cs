/*
 * Shows a traffic-light image and a caption for a status, choosing a vertical or a horizontal
 * picture from the control's shape. Callers can register their own status objects, mapping each to
 * a light status and optionally to a caption, and then pass those objects to SetExternalStatus.
 * Setting Status swaps the image and the caption, and resizing picks the image again because the
 * orientation may change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    public partial class TrafficLight : UserControl
    {
        private TrafficLightStatus status;
        /// <summary>
        /// Maps caller-supplied status objects to light statuses; keys compare by their own Equals
        /// and GetHashCode.
        /// </summary>
        private readonly Dictionary<object, TrafficLightStatus> forwardStatusMapping = new Dictionary<object, TrafficLightStatus>();
        private readonly Dictionary<TrafficLightStatus, string> statusTextMapping = new Dictionary<TrafficLightStatus, string>(7);

        public TrafficLight()
        {
            InitializeComponent();

            // Seeds a caption for every enum value from the value's name, so each status has text
            // until a mapping overrides it.
            foreach (var status in Enum.GetValues(typeof(TrafficLightStatus)))
            {
                string statusText = Enum.GetName(typeof(TrafficLightStatus), status);
                statusTextMapping.Add((TrafficLightStatus)status, statusText);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // The light starts Off when the control is created, replacing any status set before
            // then.
            Status = TrafficLightStatus.Off;
        }

        public void AddExternalStatusMapping(object externalStatus, TrafficLightStatus trafficLightStatus, string statusText = null)
        {
            // Add throws if the same external status is registered twice.
            forwardStatusMapping.Add(externalStatus, trafficLightStatus);

            if (statusText != null)
            {
                // Because the constructor seeds every named value, this branch is taken only for
                // values with no enum name; named values go to the overwrite.
                if (!statusTextMapping.ContainsKey(trafficLightStatus))
                {
                    statusTextMapping.Add(trafficLightStatus, statusText);
                }
                else
                {
                    statusTextMapping[trafficLightStatus] = statusText;
                }
            }
        }

        public void SetExternalStatus(object externalStatus)
        {
            // Null is ignored, as is any status with no mapping, and the light keeps its state.
            if (externalStatus == null) { return; }

            TrafficLightStatus status;
            if (forwardStatusMapping.TryGetValue(externalStatus, out status))
            {
                Status = status;
            }
        }

        public Orientation? Orientation { get; set; }

        private bool IsVertical
        {
            get
            {
                if (Orientation.HasValue) { return Orientation.Value == System.Windows.Forms.Orientation.Vertical; }
                // Without an explicit orientation the picture area decides: at the designer size
                // of 70 by 177 with a 25-high label, 152 exceeds 70, so the light is vertical.
                return Height - statusTextLabel.Height > Width;
            }
        }

        public TrafficLightStatus Status
        {
            get { return status; }
            set
            {
                status = value;
                ChangeImage();

                string statusText;
                // Without a caption for the status, the label keeps its previous text.
                if (statusTextMapping.TryGetValue(status, out statusText))
                {
                    statusTextLabel.Text = statusText;
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // A resize can flip IsVertical, so the image is picked again.
            ChangeImage();
        }

        private void ChangeImage()
        {
            switch (Status)
            {
                case TrafficLightStatus.Red:
                    {
                        pictureBox.Image = IsVertical ? Properties.Resources.trafficLight_red : Properties.Resources.trafficLightH_red;
                        break;
                    }

                case TrafficLightStatus.RedYellow:
                    {
                        pictureBox.Image = IsVertical ? Properties.Resources.trafficLight_red_yellow : Properties.Resources.trafficLightH_red_yellow;
                        break;
                    }

                case TrafficLightStatus.Yellow:
                    {
                        pictureBox.Image = IsVertical ? Properties.Resources.trafficLight_yellow : Properties.Resources.trafficLightH_yellow;
                        break;
                    }

                case TrafficLightStatus.YellowGreen:
                    {
                        pictureBox.Image = IsVertical ? Properties.Resources.trafficLight_yellow_green : Properties.Resources.trafficLightH_yellow_green;
                        break;
                    }

                case TrafficLightStatus.Green:
                    {
                        pictureBox.Image = IsVertical ? Properties.Resources.trafficLight_green : Properties.Resources.trafficLightH_green;
                        break;
                    }

                case TrafficLightStatus.TripleBlue:
                    {
                        pictureBox.Image = IsVertical ? Properties.Resources.trafficLight_triple_blue : Properties.Resources.trafficLightH_triple_blue;
                        break;
                    }

                // Off and any value without its own case show the unlit image.
                default:
                    {
                        pictureBox.Image = IsVertical ? Properties.Resources.trafficLight_off : Properties.Resources.trafficLightH_off;
                        break;
                    }
            }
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
