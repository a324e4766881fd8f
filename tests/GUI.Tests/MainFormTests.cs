/*
 * Runs the GUI program's flows on a real window. Help arguments open the help screen, and Main
 * returns once that screen closes. A measurement started from the Start button must show its
 * status, elapsed time and log line. A timer and message pumping let the test act while the window
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using VALSALOR.Tools.ProcessMonitoring.TimeLogging;
using VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI;
using VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI;
using Xunit;

namespace VALSALOR.Tools.ProcessMonitoring.Tests
{
    public class MainFormTests
    {
        [Theory]
        [InlineData("-help")]
        [InlineData("-startcpu=ten")]
        public void HelpScreenOpensAndTheProgramEndsWhenItCloses(string arg)
        {
            var helpText = string.Empty;
            // Main does not return while the help screen is open, so a timer on the same thread
            // saves the help text and closes the screen after 200 ms. Without the close, the test
            // would not end.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    var help = Application.OpenForms.OfType<HelpScreen>().Single();
                    helpText = Gui.Field<TextBox>(help, "HelpTextBox").Text;
                    help.Close();
                };
                timer.Start();

                new Program(new ProcessTimeLogger()).Main(new[] { arg });
            }

            Assert.Contains("-primary=NAME", helpText);
        }

        [Fact]
        public void MeasurementShowsStatusElapsedTimeAndResult()
        {
            var logfile = Path.GetTempFileName();
            using (var busy = new BusyProcess(1.5))
            using (var form = new MainForm())
            {
                var arguments = CommandlineArguments.Parse(new[] { "-primary=" + busy.DisplayText, "-group1=g", "-logfile=" + logfile, "-startcpu=20", "-startseconds=0", "-stopseconds=0.5" });
                // The UserInterfaceLogic is created only to wire up the form; the instance is not
                // kept.
                new UserInterfaceLogic(form, arguments, new ProcessTimeLogger(), new UiDialogs());
                form.Show();
                var status = Gui.Field<Label>(Gui.Field<TrafficLight>(form, "StatusTrafficLight"), "statusTextLabel");
                var gauge = Gui.Field<Infragistics.Win.UltraWinGauge.UltraGauge>(Gui.Field<TimeDisplayGauge>(form, "TimeDisplay"), "GaugeControl").Gauges[0];
                var log = Gui.Field<ListBox>(form, "LogListBox");
                var statusesSeen = new HashSet<string>();

                Gui.Field<Button>(form, "StartButton").PerformClick();
                // Pumps messages until the log list has a line or 15 s pass. The status label is
                // sampled on each pass, so a Running state that shows only briefly is still
                // caught.
                Gui.PumpUntil(() => { statusesSeen.Add(status.Text); return log.Items.Count > 0; }, 15);

                Assert.Contains("Running", statusesSeen);
                Assert.Equal("Finished", status.Text);
                // The 1.5 s busy phase must show as one or two whole seconds.
                Assert.Matches("^00:00:0[12]$", gauge.Text);
                // The log file must hold exactly the first list line followed by a line break.
                Assert.Equal(log.Items[0] + Environment.NewLine, File.ReadAllText(logfile));
                // group2 and the info text are not given, so two empty fields lie between group1
                // and the process name.
                Assert.Contains(";g;;;" + busy.DisplayText + ";", File.ReadAllText(logfile));
                Assert.True(Gui.Field<Button>(form, "ResetButton").Enabled);
            }
        }
    }
}
