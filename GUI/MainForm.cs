/*
 * Windows Forms window that serves as the IMainView. Each setting property reads or writes one
 * control directly, so the controls themselves hold the state and the getters return whatever the
 * user last entered. Button, menu and check box events are passed on as the view's request events,
 * with the form as sender. The Enable and Display methods only change control state and leave
 * every decision to the subscribers. The one thing the form handles itself is Keep on top, which
 * sets TopMost without involving anyone else.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    /// <summary>
    /// The main window: the settings of a run, its requests, status, elapsed time and log.
    /// </summary>
    public partial class MainForm : Form, IMainView
    {
        public MainForm()
        {
            InitializeComponent();

            Icon = Properties.Resources.JFProcessTimeLogger;
            // Each of the six statuses the logger sets gets a light and a label here.
            // DisplayStatus hands the status straight to the light, so a new status needs its own
            // mapping.
            StatusTrafficLight.AddExternalStatusMapping(LoggerStatus.Stopped, TrafficLightStatus.Off, "Stopped");
            StatusTrafficLight.AddExternalStatusMapping(LoggerStatus.WaitingForStart, TrafficLightStatus.Red, "Waiting");
            StatusTrafficLight.AddExternalStatusMapping(LoggerStatus.StartPending, TrafficLightStatus.RedYellow, "Starting");
            StatusTrafficLight.AddExternalStatusMapping(LoggerStatus.Running, TrafficLightStatus.Green, "Running");
            StatusTrafficLight.AddExternalStatusMapping(LoggerStatus.StopPending, TrafficLightStatus.Yellow, "Stopping");
            StatusTrafficLight.AddExternalStatusMapping(LoggerStatus.Finished, TrafficLightStatus.TripleBlue, "Finished");

            // Each relay raises the view event with the form, not the control, as sender. With no
            // subscriber, the null-conditional invoke does nothing.
            StartButton.Click += (s, e) => StartRequest?.Invoke(this, e);
            StopButton.Click += (s, e) => StopRequest?.Invoke(this, e);
            ResetButton.Click += (s, e) => ResetRequest?.Invoke(this, e);
            SaveToFileButton.Click += (s, e) => SaveToFileRequest?.Invoke(this, e);
            // The menu item raises the same request as the Save to file button, and
            // EnableSaveToFileRequest switches both of them.
            SaveToFileMenuItem.Click += (s, e) => SaveToFileRequest?.Invoke(this, e);
            LoadSettingsMenuItem.Click += (s, e) => LoadSettingsRequest?.Invoke(this, e);
            SaveSettingsMenuItem.Click += (s, e) => SaveSettingsRequest?.Invoke(this, e);
            SaveSettingsAsMenuItem.Click += (s, e) => SaveSettingsAsRequest?.Invoke(this, e);
            HelpMenuItem.Click += (s, e) => ShowHelpRequest?.Invoke(this, e);
            PrimaryProcessInfoButton.Click += (s, e) => PrimaryProcessInfoRequest?.Invoke(this, e);
            AdditionalProcessesInfoButton.Click += (s, e) => AdditionalProcessesInfoRequest?.Invoke(this, e);
            // CheckedChanged fires whenever Checked changes, from code as well as from clicks, so
            // setting ManualStartStopMode also raises the request.
            ManualStartStopModeCheckBox.CheckedChanged += (s, e) => ManualStartStopValueChanged?.Invoke(this, e);
            // This also fires when the KeepOnTop property is set, so loaded settings take effect
            // on the window at once.
            KeepOnTopCheckBox.CheckedChanged += (s, e) => TopMost = KeepOnTopCheckBox.Checked;
            // Close raises FormClosing, so Exit from the menu and closing the window both end in a
            // single ExitRequest.
            ExitMenuItem.Click += (s, e) => Close();
            FormClosing += (s, e) => ExitRequest?.Invoke(this, e);
        }

        public string PrimaryProcess
        {
            get { return PrimaryProcessSelect.Text; }
            set { PrimaryProcessSelect.Text = value; }
        }

        public IEnumerable<string> AdditionalProcesses
        {
            get { return AdditionalProcessesSelect.GetProcesses(); }
            set { AdditionalProcessesSelect.SetProcesses(value); }
        }

        public string Group1
        {
            get { return Group1TextBox.Text; }
            set { Group1TextBox.Text = value; }
        }

        public string Group2
        {
            get { return Group2TextBox.Text; }
            set { Group2TextBox.Text = value; }
        }

        public string Infotext
        {
            get { return InfotextTextBox.Text; }
            set { InfotextTextBox.Text = value; }
        }

        public string Logfile
        {
            get { return LogfileTextBox.Text; }
            set { LogfileTextBox.Text = value; }
        }

        public decimal StartTriggerCpuPercent
        {
            get { return StartTriggerCpuPercentUpDown.Value; }
            set { StartTriggerCpuPercentUpDown.Value = value; }
        }

        public decimal StartTriggerSeconds
        {
            get { return StartTriggerSecondsUpDown.Value; }
            set { StartTriggerSecondsUpDown.Value = value; }
        }

        public decimal StopTriggerCpuPercent
        {
            get { return StopTriggerCpuPercentUpDown.Value; }
            set { StopTriggerCpuPercentUpDown.Value = value; }
        }

        public decimal StopTriggerSeconds
        {
            get { return StopTriggerSecondsUpDown.Value; }
            set { StopTriggerSecondsUpDown.Value = value; }
        }

        public bool StopTriggerUiIsResponding
        {
            get { return StopTriggerUiIsRespondingCheckBox.Checked; }
            set { StopTriggerUiIsRespondingCheckBox.Checked = value; }
        }

        public bool StopTriggerWaitForTitleChange
        {
            get { return StopTriggerWaitForTitleChangeCheckBox.Checked; }
            set { StopTriggerWaitForTitleChangeCheckBox.Checked = value; }
        }

        public bool ManualStartStopMode
        {
            get { return ManualStartStopModeCheckBox.Checked; }
            set { ManualStartStopModeCheckBox.Checked = value; }
        }

        public bool KeepOnTop
        {
            get { return KeepOnTopCheckBox.Checked; }
            set { KeepOnTopCheckBox.Checked = value; }
        }

        /// <summary>
        /// This only appends to the list box. UserInterfaceLogic keeps its own list of the same
        /// lines for saving.
        /// </summary>
        public void AddLogLine(string text)
        {
            LogListBox.Items.Add(text);
        }

        public void SetTitle(string text)
        {
            // Null or empty text leaves the bare program name; "a.txt" gives the name followed by
            // " - a.txt".
            Text = "VALSALOR ProcessTimeLogger" + (string.IsNullOrEmpty(text) ? string.Empty : " - " + text);
        }

        public void ShowHelp()
        {
            // Opens a new modeless help window, owned by this form, on every request, so repeated
            // requests open more windows.
            new HelpScreen().Show(this);
        }

        public void ShowProcessInfo(Process process)
        {
            // Wraps the one process in an array, so both overloads end in the same ProcessInfo
            // window.
            ShowProcessInfo(new[] { process });
        }

        public void ShowProcessInfo(IEnumerable<Process> processes)
        {
            // The window is modeless and owned by this form, like the help window.
            new ProcessInfo(processes).Show(this);
        }

        /// <summary>
        /// The elapsed time is the only control that is bound.
        /// </summary>
        public void BindControlProperty(MainViewControlName controlName, object bindToObject, string bindToProperty)
        {
            // controlName is ignored: every call binds TimeDisplay's Value. The binding refreshes
            // when the source raises ElapsedTimeChanged, which ProcessTimeLogger does on each
            // change.
            TimeDisplay.DataBindings.Add("Value", bindToObject, bindToProperty);
        }

        /// <summary>
        /// The request events carry no data; subscribers read the setting properties when they need
        /// values.
        /// </summary>
        public event EventHandler StartRequest;

        public event EventHandler StopRequest;

        public event EventHandler ManualStartStopValueChanged;

        public event EventHandler ResetRequest;

        public event EventHandler SaveToFileRequest;

        public event EventHandler LoadSettingsRequest;

        public event EventHandler SaveSettingsRequest;

        public event EventHandler SaveSettingsAsRequest;

        public event EventHandler ExitRequest;

        public event EventHandler ShowHelpRequest;

        public event EventHandler PrimaryProcessInfoRequest;

        public event EventHandler AdditionalProcessesInfoRequest;

        public void DisplayStatus(LoggerStatus loggerStatus)
        {
            // The light shows the color and label registered in the constructor for this status.
            StatusTrafficLight.SetExternalStatus(loggerStatus);
        }

        /// <summary>
        /// The Enable methods only enable or disable controls. Nothing here checks the logger's
        /// status, so the caller must keep them in step with it.
        /// </summary>
        public void EnableStartRequest(bool state)
        {
            StartButton.Enabled = state;
        }

        public void EnableStopRequest(bool state)
        {
            StopButton.Enabled = state;
        }

        public void EnableResetRequest(bool state)
        {
            ResetButton.Enabled = state;
        }

        public void EnableSaveToFileRequest(bool state)
        {
            SaveToFileButton.Enabled = state;
            SaveToFileMenuItem.Enabled = state;
        }
    }
}
