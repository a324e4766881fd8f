/*
 * Contract between a front end and UserInterfaceLogic. Settings are read-write properties, user
 * actions are events without data, and methods cover the log, title, dialogs, status light and
 * which requests are allowed. The logic reads the properties only when it acts: at Start, on
 * saving settings and when writing a result. A view may therefore hold them straight in its
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI
{
    /// <summary>
    /// The settings, requests and displays of a front end, as UserInterfaceLogic uses them.
    /// </summary>
    public interface IMainView
    {
        string PrimaryProcess { get; set; }

        IEnumerable<string> AdditionalProcesses { get; set; }

        string Group1 { get; set; }

        string Group2 { get; set; }

        string Infotext { get; set; }

        string Logfile { get; set; }

        decimal StartTriggerCpuPercent { get; set; }

        decimal StartTriggerSeconds { get; set; }

        decimal StopTriggerCpuPercent { get; set; }

        bool StopTriggerUiIsResponding { get; set; }

        bool StopTriggerWaitForTitleChange { get; set; }

        decimal StopTriggerSeconds { get; set; }

        bool ManualStartStopMode { get; set; }

        bool KeepOnTop { get; set; }

        void AddLogLine(string text);

        void SetTitle(string text);

        void ShowHelp();

        void ShowProcessInfo(Process process);

        void ShowProcessInfo(IEnumerable<Process> processes);

        /// <summary>
        /// bindToProperty names a property of bindToObject, such as the logger's ElapsedTime, that
        /// the named display should follow.
        /// </summary>
        void BindControlProperty(MainViewControlName controlName, object bindToObject, string bindToProperty);

        event EventHandler StartRequest;

        event EventHandler StopRequest;

        event EventHandler ManualStartStopValueChanged;

        event EventHandler ResetRequest;

        event EventHandler SaveToFileRequest;

        event EventHandler LoadSettingsRequest;

        event EventHandler SaveSettingsRequest;

        event EventHandler SaveSettingsAsRequest;

        event EventHandler ExitRequest;

        event EventHandler ShowHelpRequest;

        event EventHandler PrimaryProcessInfoRequest;

        event EventHandler AdditionalProcessesInfoRequest;

        void DisplayStatus(LoggerStatus loggerStatus);

        /// <summary>
        /// The Enable methods set whether the user may make each request. The logic calls them on
        /// every start and every end of a run.
        /// </summary>
        void EnableStartRequest(bool state);

        void EnableStopRequest(bool state);

        void EnableResetRequest(bool state);

        void EnableSaveToFileRequest(bool state);
    }
}
