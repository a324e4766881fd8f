using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging
{
    public interface IProcessTimeLogger
    {
        /// <summary>A process name, or a display text "name (PID)".</summary>
        string PrimaryProcess { get; set; }

        /// <summary>Further processes whose CPU time counts with the primary's.</summary>
        IEnumerable<string> AdditionalProcesses { get; set; }

        decimal StartTriggerCpuPercent { get; set; }

        decimal StartTriggerSeconds { get; set; }

        decimal StopTriggerCpuPercent { get; set; }

        decimal StopTriggerSeconds { get; set; }

        bool StopTriggerUiIsResponding { get; set; }

        bool StopTriggerWaitForTitleChange { get; set; }

        /// <summary>Start and Stop begin and end the measurement; the triggers are not used.</summary>
        bool ManualStartStopMode { get; set; }

        /// <summary>When set, every event is raised on the thread of this object.</summary>
        ISynchronizeInvoke SynchronizingObject { get; set; }

        LoggerStatus Status { get; }

        TimeSpan ElapsedTime { get; }

        event EventHandler StatusChanged;

        event EventHandler ElapsedTimeChanged;

        /// <summary>A line for the log, such as the name of a primary process that is not running.</summary>
        event EventHandler<string> Message;

        void Start();

        void Stop();

        void Reset();
    }
}
