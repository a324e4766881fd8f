/*
 * Tests the GUI controls one at a time: the TrafficLight status mapping and events, the
 * TimeDisplayGauge text, the joining and splitting of additional process names, and the process
 * combo in single and multi-select modes. Gui.Field is given the controls' field names as strings,
 * so renaming such a field breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using VALSALOR.Tools.ProcessMonitoring.ProcessExtensions;
using VALSALOR.Tools.ProcessMonitoring.TimeLogging;
using VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI;
using Xunit;

namespace VALSALOR.Tools.ProcessMonitoring.Tests
{
    public class ControlTests
    {
        [Fact]
        public void TrafficLightFollowsMappedStatusesAndTheirTexts()
        {
            var light = new TrafficLight();
            // The label shows the text given with a mapping, or the colour name when the mapping
            // gives none.
            var label = Gui.Field<Label>(light, "statusTextLabel");
            light.AddExternalStatusMapping(LoggerStatus.Running, TrafficLightStatus.Green, "Running");
            light.AddExternalStatusMapping(LoggerStatus.StopPending, TrafficLightStatus.Yellow);

            light.SetExternalStatus(LoggerStatus.Running);
            Assert.Equal(TrafficLightStatus.Green, light.Status);
            Assert.Equal("Running", label.Text);

            light.SetExternalStatus(LoggerStatus.StopPending);
            Assert.Equal("Yellow", label.Text);

            // Finished has no mapping and null is passed as well; the light must keep the last
            // mapped status, Yellow.
            light.SetExternalStatus(LoggerStatus.Finished);
            light.SetExternalStatus(null);
            Assert.Equal(TrafficLightStatus.Yellow, light.Status);
        }

        [Fact]
        public void TrafficLightRaisesItsLoadAndResizeEvents()
        {
            using (var form = new Form())
            {
                var light = new TrafficLight();
                var events = new List<string>();
                light.Load += (s, e) => events.Add("Load");
                light.Resize += (s, e) => events.Add("Resize");
                form.Controls.Add(light);
                form.Show();

                light.Size = new Size(200, 100);
                // Distinct allows Resize to fire more than once; Load must still come first.
                Assert.Equal(new[] { "Load", "Resize" }, events.Distinct());
            }
        }

        [Fact]
        public void TimeDisplayShowsDashesForZeroAndDropsDays()
        {
            var display = new TimeDisplayGauge();
            var gauge = Gui.Field<Infragistics.Win.UltraWinGauge.UltraGauge>(display, "GaugeControl").Gauges[0];

            // TimeSpan(1, 2, 3, 4) is 1 day, 2 h, 3 min and 4 s; the gauge must drop the day and
            // show 02:03:04.
            display.Value = new TimeSpan(1, 2, 3, 4);
            Assert.Equal("02:03:04", gauge.Text);

            display.Reset();
            Assert.Equal("--:--:--", gauge.Text);
        }

        [Fact]
        public void AdditionalProcessesAreJoinedAndSplitOnSemicolons()
        {
            var editor = new MultiProcessSelectComboEditor();

            // Expects the names from the first call to remain after SetProcesses(null), and the
            // second name to come back with a leading space after splitting on the semicolons.
            editor.SetProcesses(new[] { "a", "b (2)" });
            editor.SetProcesses(null);

            Assert.Equal(new[] { "a", " b (2)" }, editor.GetProcesses());
        }

        [Fact]
        public void ProcessComboSelectsOneProcessOrChecksSeveral()
        {
            // Takes two running processes: this test run and the one with id 1.
            var processes = ProcessExtensions.ProcessExtensions.GetProcessNamesAndIds(new[] { Process.GetCurrentProcess(), Process.GetProcessById(1) });
            using (var form = new Form())
            {
                var combo = new ProcessSelectUltraComboEditor();
                form.Controls.Add(combo);
                form.Show();

                combo.SetSelectedProcess(processes[1]);
                Assert.Equal(processes[1], combo.GetSelectedProcess());
                Assert.Equal(processes[1].DisplayText, combo.Text);

                combo.AllowMultiSelect = true;
                combo.SetSelectedProcesses(processes);
                // The list is opened and closed once before the selection is read back. The order
                // of the selected processes is not fixed, so both lists are sorted before they are
                // compared.
                DropDown(combo);
                var selected = combo.GetSelectedProcesses().ToList();
                Assert.Equal(processes.OrderBy(p => p.DisplayText), selected.OrderBy(p => p.DisplayText));
                Assert.Equal(selected[0], combo.GetSelectedProcess());
                // In multi-select mode, Text must be the selected names joined by a semicolon and
                // two spaces, and GetSelectedProcess must give the first of them.
                Assert.Equal(string.Join(";  ", selected.Select(p => p.DisplayText)), combo.Text);
            }
        }

        /// <summary>
        /// Setting DroppedDown to true and then false on a shown combo opens and closes the list,
        /// raising the same drop-down and close events as a user would.
        /// </summary>
        private static void DropDown(ComboBox combo)
        {
            combo.DroppedDown = true;
            combo.DroppedDown = false;
        }
    }
}
