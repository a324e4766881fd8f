/*
 * Each test gets a new main window wired to a ProcessTimeLogger for an idle primary process, and
 * acts through the named controls a user would click. A null file makes the file dialogs report a
 * cancel. Dispose closes the window and ends the idle process after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using VALSALOR.Tools.ProcessMonitoring.TimeLogging;
using VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI;
using VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI;
using Xunit;

namespace VALSALOR.Tools.ProcessMonitoring.Tests
{
    /// <summary>
    /// The requests of the main window, joined to the logic as the GUI program joins them; the
    /// dialogs answer with File and keep the last message.
    /// </summary>
    public class RequestTests : IUiDialogs, IDisposable
    {
        private readonly BusyProcess idle = new BusyProcess();
        private readonly ProcessTimeLogger logger = new ProcessTimeLogger();
        private readonly MainForm form = new MainForm();
        /// <summary>
        /// The path every file dialog answers with; a new temporary file is made for each test, and
        /// null stands for a cancelled dialog.
        /// </summary>
        private string file = Path.GetTempFileName();
        private string message;

        public RequestTests()
        {
            new UserInterfaceLogic(form, CommandlineArguments.Parse(new[] { "-primary=" + idle.DisplayText }), logger, this);
            form.Show();
        }

        public bool ShowOpenFileDialog(string defaultExtension, string filter, string initialDirectory, out string selectedFilePath)
        {
            // When file is null, the out path is empty and false is returned.
            selectedFilePath = file ?? string.Empty;
            return file != null;
        }

        public bool ShowSaveFileDialog(string defaultExtension, string filter, string initialDirectory, out string selectedFilePath)
        {
            return ShowOpenFileDialog(defaultExtension, filter, initialDirectory, out selectedFilePath);
        }

        public void MessageBoxShow(string caption, string message)
        {
            this.message = message;
        }

        public void Dispose()
        {
            form.Dispose();
            idle.Dispose();
        }

        /// <summary>
        /// Acts on a field according to its kind: a check box is flipped, and a button or menu item
        /// is clicked. The condition passed to PumpUntil is never true, so messages are always
        /// pumped for the full 0.3 s, letting posted work finish before the asserts.
        /// </summary>
        private void Click(string name)
        {
            var control = Gui.Field<object>(form, name);
            if (control is CheckBox) { ((CheckBox)control).Checked ^= true; }
            (control as Button)?.PerformClick();
            (control as ToolStripItem)?.PerformClick();
            Gui.PumpUntil(() => false, 0.3);
        }

        [Fact]
        public void SavedSettingsLoadBackIntoEveryField()
        {
            // Loads the settings, then saves them as a new file. The dialogs are then made to
            // cancel and that file is deleted before Save. The assert expects Save to write to the
            // last saved path without a dialog, recreating it with the same lines in the same
            // order.
            var settings = new[] { "-primary=bash (1)", "-additional=a;b (2)", "-group1=g1", "-group2=g2", "-infotext=i", "-logfile=l.log", "-startcpu=20.5", "-startseconds=3", "-stopcpu=2", "-stopseconds=4", "-stopwhenresponding", "-stopontitlechange", "-manual", "-keepontop" };
            File.WriteAllLines(file, settings);
            Click("LoadSettingsMenuItem");
            var savedAs = file = Path.GetTempFileName();
            Click("SaveSettingsAsMenuItem");
            file = null;
            File.Delete(savedAs);
            Click("SaveSettingsMenuItem");

            Assert.Equal(settings, File.ReadAllLines(savedAs));
            // The window title must end with the settings file name, and -keepontop must set
            // TopMost.
            Assert.EndsWith(" - " + Path.GetFileName(savedAs), form.Text);
            Assert.True(form.TopMost);
        }

        [Fact]
        public void SettingsFileThatDoesNotParseShowsAMessageAndChangesNothing()
        {
            File.WriteAllLines(file, new[] { "-group1=changed", "-startcpu=many" });
            Click("LoadSettingsMenuItem");

            // The bad -startcpu value rejects the whole file: the message must name the file, and
            // group1 must stay empty.
            Assert.Contains(file, message);
            Assert.Equal(string.Empty, form.Group1);
        }

        [Fact]
        public void ManualRunEndsOnStopAndItsLogIsSaved()
        {
            // Manual mode lets Start and Stop finish a run for an idle process. The saved file
            // must then match the log list line for line.
            Click("ManualStartStopModeCheckBox");
            Click("StartButton");
            Click("StopButton");
            Click("SaveToFileButton");

            Assert.Equal(LoggerStatus.Finished, logger.Status);
            Assert.Equal(Gui.Field<ListBox>(form, "LogListBox").Items.Cast<string>(), File.ReadAllLines(file));
        }

        [Fact]
        public void ResetShowsDashesAndStopped()
        {
            var gauge = Gui.Field<Infragistics.Win.UltraWinGauge.UltraGauge>(Gui.Field<TimeDisplayGauge>(form, "TimeDisplay"), "GaugeControl").Gauges[0];
            Click("ManualStartStopModeCheckBox");
            Click("StartButton");
            Click("StopButton");
            Assert.NotEqual("--:--:--", gauge.Text);

            Click("ResetButton");
            Assert.Equal("--:--:--", gauge.Text);
            // Reset after a finished run must leave the logger Stopped and the gauge showing
            // dashes.
            Assert.Equal(LoggerStatus.Stopped, logger.Status);
        }

        [Fact]
        public void ManualModeSwitchedOnDuringARunIsHandedToTheLogger()
        {
            Click("StartButton");
            // The idle primary gives no load, so the logger waits. Switching manual mode on must
            // bring it to Running within 2 s.
            Assert.Equal(LoggerStatus.WaitingForStart, logger.Status);

            Click("ManualStartStopModeCheckBox");
            Gui.PumpUntil(() => logger.Status == LoggerStatus.Running, 2);
            Assert.Equal(LoggerStatus.Running, logger.Status);
        }

        [Fact]
        public void ProcessInfoOpensForTheAdditionalProcessesAndTellsOfAMissingPrimary()
        {
            Click("AdditionalProcessesInfoButton");
            // Assert.Single returns the one open ProcessInfo window, which is closed so that it
            // does not outlive the test.
            Assert.Single(Application.OpenForms.OfType<ProcessInfo>()).Close();

            // A process that is not running must be reported through MessageBoxShow when its info
            // button is clicked.
            form.PrimaryProcess = "no-such-process";
            Click("PrimaryProcessInfoButton");
            Assert.Contains("'no-such-process' is not running", message);
        }

        [Fact]
        public void HelpMenuOpensTheHelpScreen()
        {
            Click("HelpMenuItem");

            Assert.Single(Application.OpenForms.OfType<HelpScreen>()).Close();
        }

        [Fact]
        public void ExitStopsTheLoggerAndClosesTheWindow()
        {
            Click("StartButton");
            Click("ExitMenuItem");

            // Exit while the logger is waiting must give Stopped, not Finished, and hide the
            // window.
            Assert.Equal(LoggerStatus.Stopped, logger.Status);
            Assert.False(form.Visible);
        }
    }
}
