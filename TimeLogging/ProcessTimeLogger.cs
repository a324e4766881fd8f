/*
 * Measures how long a set of processes stays busy. Start records the total processor time of each
 * watched process, then a one-shot timer calls Sample about every 250 ms. Each sample turns the
 * growth of the summed processor time into a CPU percentage and moves the status from
 * WaitingForStart through StartPending, Running and StopPending to Finished, or to Stopped on
 * abort. Start, Stop, Reset and Sample all lock the timer, so they never interleave. Trigger
 * settings are read on every sample, so changing them mid-run takes effect at the next one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Timers;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging
{
    /// <summary>
    /// Samples the summed processor time of the watched processes about every 250 ms and runs the
    /// start and stop triggers on the CPU load between two samples.
    /// </summary>
    public class ProcessTimeLogger : IProcessTimeLogger
    {
        // AutoReset is off and each sample starts the next one, so samples never overlap.
        private readonly Timer timer = new Timer(250) { AutoReset = false };

        // The last processor time read of each watched process, the primary one included.
        private readonly Dictionary<Process, TimeSpan> processorTimes = new Dictionary<Process, TimeSpan>();

        /// <summary>
        /// Null when no process matched at Start; the first sample then reports this and stops.
        /// </summary>
        private Process primary;
        /// <summary>
        /// The primary's window title when the measurement began, compared by the title-change stop
        /// trigger.
        /// </summary>
        private string startTitle;
        private DateTime lastSample;
        /// <summary>
        /// Set when the load first reached the start trigger, not when it had held long enough, so
        /// the hold time counts in the result.
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Set when the stop condition first held. The result ends here, so the stop hold time is
        /// not counted.
        /// </summary>
        private DateTime endTime;
        private LoggerStatus status;
        private TimeSpan elapsedTime;

        public ProcessTimeLogger()
        {
            timer.Elapsed += (s, e) => Sample();
        }

        public string PrimaryProcess { get; set; }

        public IEnumerable<string> AdditionalProcesses { get; set; }

        public decimal StartTriggerCpuPercent { get; set; }

        public decimal StartTriggerSeconds { get; set; }

        public decimal StopTriggerCpuPercent { get; set; }

        public decimal StopTriggerSeconds { get; set; }

        public bool StopTriggerUiIsResponding { get; set; }

        public bool StopTriggerWaitForTitleChange { get; set; }

        public bool ManualStartStopMode { get; set; }

        /// <summary>
        /// When this is set, the timer raises Elapsed on that object's thread, so Sample and every
        /// event it causes run there too.
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject
        {
            get { return timer.SynchronizingObject; }
            set { timer.SynchronizingObject = value; }
        }

        public LoggerStatus Status
        {
            get { return status; }
            private set
            {
                // Equal values raise nothing: manual mode sets Running on every sample, but
                // StatusChanged fires only once.
                if (status == value) { return; }
                status = value;
                StatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Grows while the measurement runs and holds the result when it is finished.
        /// </summary>
        public TimeSpan ElapsedTime
        {
            get { return elapsedTime; }
            private set
            {
                if (elapsedTime == value) { return; }
                elapsedTime = value;
                ElapsedTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler StatusChanged;

        public event EventHandler ElapsedTimeChanged;

        public event EventHandler<string> Message;

        private bool IsActive
        {
            get { return Status != LoggerStatus.Stopped && Status != LoggerStatus.Finished; }
        }

        public void Start()
        {
            lock (timer)
            {
                // Cleared so that processes of an earlier run no longer count.
                processorTimes.Clear();
                primary = ProcessExtensions.ProcessExtensions.FindProcesses(new[] { PrimaryProcess }).FirstOrDefault();
                var additional = ProcessExtensions.ProcessExtensions.FindProcesses(AdditionalProcesses ?? new string[0]);
                // The primary is prepended so that its time is summed too. A primary that was not
                // found is dropped here.
                foreach (var process in additional.Prepend(primary).Where(p => p != null))
                {
                    TimeSpan processorTime;
                    // A process whose time cannot be read now is never added, so it does not count
                    // during this run.
                    if (TryReadProcessorTime(process, out processorTime)) { processorTimes[process] = processorTime; }
                }

                lastSample = DateTime.Now;
                ElapsedTime = TimeSpan.Zero;
                Status = LoggerStatus.WaitingForStart;
                // Manual mode begins measuring at Start itself, going from WaitingForStart
                // straight to Running.
                if (ManualStartStopMode) { BeginMeasurement(lastSample, LoggerStatus.Running); }

                // A primary process that is not running is reported by the first sample.
                timer.Start();
            }
        }

        /// <summary>
        /// Ends the measurement in manual mode; in automatic mode it aborts the run with no result.
        /// </summary>
        public void Stop()
        {
            lock (timer)
            {
                timer.Stop();
                // In manual mode a running measurement ends now, with a result. Anything else
                // still active becomes Stopped with no result. Finished or Stopped runs stay as
                // they are.
                if (ManualStartStopMode && (Status == LoggerStatus.Running || Status == LoggerStatus.StopPending))
                {
                    Finish(DateTime.Now);
                }
                else if (IsActive)
                {
                    Status = LoggerStatus.Stopped;
                }
            }
        }

        public void Reset()
        {
            lock (timer)
            {
                timer.Stop();
                ElapsedTime = TimeSpan.Zero;
                // This also clears a finished result. StatusChanged is raised unless the status
                // was already Stopped.
                Status = LoggerStatus.Stopped;
            }
        }

        private void Sample()
        {
            lock (timer)
            {
                // A sample that was already queued when the run ended.
                if (!IsActive) { return; }

                var now = DateTime.Now;
                var cpuPercent = ReadCpuPercent(now);
                // The timer is not restarted here, so sampling ends with the message.
                if (cpuPercent == null)
                {
                    Message?.Invoke(this, "The primary process '" + PrimaryProcess + "' is not running.");
                    Status = LoggerStatus.Stopped;
                    return;
                }

                if (ManualStartStopMode)
                {
                    // The mode was switched on during the run: the measurement runs from now on.
                    if (Status == LoggerStatus.WaitingForStart) { BeginMeasurement(now, LoggerStatus.Running); }
                    // This also covers a switch to manual during StartPending or StopPending: the
                    // measurement keeps its earlier startTime and now ends only through Stop.
                    Status = LoggerStatus.Running;
                }
                else
                {
                    // The blocks below fall through, so one sample can pass several states. With
                    // 10% for 1 s, a load of 12% at t=0 sets startTime and StartPending. If the
                    // load stays at or above 10%, the sample at t=1.0 s makes the status Running.
                    // If it drops below 10% at t=0.5 s, the status returns to WaitingForStart, and
                    // the next rise sets a new startTime. A hold of 0 s goes to Running in the
                    // same sample.
                    if (Status == LoggerStatus.WaitingForStart && cpuPercent >= StartTriggerCpuPercent)
                    {
                        BeginMeasurement(now, LoggerStatus.StartPending);
                    }

                    if (Status == LoggerStatus.StartPending)
                    {
                        if (cpuPercent < StartTriggerCpuPercent) { Status = LoggerStatus.WaitingForStart; }
                        else if (IsHeld(startTime, StartTriggerSeconds, now)) { Status = LoggerStatus.Running; }
                    }

                    if (Status == LoggerStatus.Running || Status == LoggerStatus.StopPending)
                    {
                        // A sample that no longer meets the condition returns StopPending to
                        // Running. endTime is then set again when the next stop begins.
                        if (!IsStopConditionMet(cpuPercent.Value))
                        {
                            Status = LoggerStatus.Running;
                        }
                        else if (Status == LoggerStatus.Running)
                        {
                            endTime = now;
                            Status = LoggerStatus.StopPending;
                        }

                        if (Status == LoggerStatus.StopPending && IsHeld(endTime, StopTriggerSeconds, now))
                        {
                            // Example: the load rose at t=0 and fell at t=30 s. With a 2 s hold,
                            // the sample at t=32 s finishes with 30 s. Returning without
                            // restarting the timer ends sampling.
                            Finish(endTime);
                            return;
                        }
                    }
                }

                // During StopPending the shown time keeps growing, then falls back to endTime
                // minus startTime on Finish.
                if (Status == LoggerStatus.Running || Status == LoggerStatus.StopPending) { ElapsedTime = now - startTime; }
                // Each sample schedules the next one, about 250 ms after this one ends.
                timer.Start();
            }
        }

        /// <summary>
        /// The CPU load of the watched processes since the last sample, in percent of all
        /// processors; null when the primary process is not running. An additional process that
        /// has exited stops counting.
        /// </summary>
        private decimal? ReadCpuPercent(DateTime now)
        {
            if (primary == null) { return null; }

            var used = TimeSpan.Zero;
            // Iterates over a copy because exited processes are removed from the dictionary inside
            // the loop.
            foreach (var process in processorTimes.Keys.ToList())
            {
                TimeSpan processorTime;
                if (!TryReadProcessorTime(process, out processorTime))
                {
                    if (process == primary) { return null; }
                    processorTimes.Remove(process);
                    continue;
                }

                // Only the growth since the last sample counts, so processor time used before
                // Start never does.
                used += processorTime - processorTimes[process];
                processorTimes[process] = processorTime;
            }

            var wallTime = now - lastSample;
            lastSample = now;
            // Guards the division when no time has passed or the clock went back.
            if (wallTime <= TimeSpan.Zero) { return 0; }
            // The result is a percentage of all processors: 500 ms used in 250 ms on 4 processors
            // gives 500 / (250 × 4) × 100 = 50.
            return (decimal)(used.TotalMilliseconds / (wallTime.TotalMilliseconds * Environment.ProcessorCount) * 100);
        }

        private static bool TryReadProcessorTime(Process process, out TimeSpan processorTime)
        {
            try
            {
                processorTime = process.TotalProcessorTime;
                // A time read from a process that has already exited is not used.
                return !process.HasExited;
            }
            catch (Exception exception) when (exception is InvalidOperationException || exception is Win32Exception)
            {
                processorTime = TimeSpan.Zero;
                return false;
            }
        }

        private bool IsStopConditionMet(decimal cpuPercent)
        {
            // Responding and MainWindowTitle are read once and kept until Refresh.
            primary.Refresh();
            // All checks must hold, and a check that is switched off counts as met. With the UI
            // and title checks off, only a load at or below StopTriggerCpuPercent matters.
            return cpuPercent <= StopTriggerCpuPercent
                && (!StopTriggerUiIsResponding || primary.Responding)
                && (!StopTriggerWaitForTitleChange || primary.MainWindowTitle != startTitle);
        }

        private void BeginMeasurement(DateTime time, LoggerStatus nextStatus)
        {
            startTime = time;
            // Null when no primary was found, which manual mode allows.
            startTitle = primary?.MainWindowTitle;
            Status = nextStatus;
        }

        private void Finish(DateTime time)
        {
            // ElapsedTime is set before Status, so StatusChanged handlers read the final time.
            ElapsedTime = time - startTime;
            Status = LoggerStatus.Finished;
        }

        private static bool IsHeld(DateTime since, decimal seconds, DateTime now)
        {
            // Counting from t=0 with 1 s, now at t=0.75 s gives false and t=1.0 s gives true. With
            // samples about 250 ms apart, a hold ends at the first sample past it.
            return now - since >= TimeSpan.FromSeconds((double)seconds);
        }
    }
}
