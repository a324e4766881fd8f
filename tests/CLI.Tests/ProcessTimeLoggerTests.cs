/*
 * Drives ProcessTimeLogger against BusyProcess helpers that have set busy and idle phases, and
 * judges it by the recorded statuses and the elapsed time. The tests check four things: load or
 * idle spells shorter than the trigger seconds are ignored, a title-change stop condition keeps
 * the run going, manual mode times from Start to Stop, and manual mode switched on mid-run starts
 * the measurement. Every StatusChanged event appends the logger's current Status, so the order of
 * states can be asserted. Timings are real, so the expected ranges leave some slack.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using VALSALOR.Tools.ProcessMonitoring.TimeLogging;
using Xunit;

namespace VALSALOR.Tools.ProcessMonitoring.Tests
{
    public class ProcessTimeLoggerTests
    {
        /// <summary>
        /// Load counts as starting above 20 and stopping below 5 percent CPU; each test sets its
        /// own trigger seconds.
        /// </summary>
        private readonly ProcessTimeLogger logger = new ProcessTimeLogger { StartTriggerCpuPercent = 20, StopTriggerCpuPercent = 5 };
        private readonly List<LoggerStatus> statuses = new List<LoggerStatus>();

        public ProcessTimeLoggerTests()
        {
            // Reads Status when the event fires, so the list holds each state the logger reached,
            // in order.
            logger.StatusChanged += (s, e) => statuses.Add(logger.Status);
        }

        /// <summary>
        /// Polls every 50 ms until the logger is Finished or Stopped, or the limit passes, and
        /// returns either way. A timeout therefore shows up in the caller's status assert rather
        /// than as a hang.
        /// </summary>
        private void WaitWhileActive(double seconds)
        {
            var watch = Stopwatch.StartNew();
            while (logger.Status != LoggerStatus.Finished && logger.Status != LoggerStatus.Stopped && watch.Elapsed.TotalSeconds < seconds)
            {
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void StartLoadShorterThanStartSecondsIsDropped()
        {
            // Busy 0.4 s (dropped), idle 1 s, busy 2 s (held).
            using (var busy = new BusyProcess(0.4, 1, 2))
            {
                logger.PrimaryProcess = busy.DisplayText;
                logger.StartTriggerSeconds = 1;
                logger.StopTriggerSeconds = 0.5m;
                logger.Start();
                WaitWhileActive(10);

                Assert.Equal(LoggerStatus.Finished, logger.Status);
                // The 0.4 s burst moves the logger to StartPending, but it is shorter than the 1 s
                // StartTriggerSeconds, so it falls back to WaitingForStart.
                Assert.Equal(new[] { LoggerStatus.WaitingForStart, LoggerStatus.StartPending, LoggerStatus.WaitingForStart }, statuses.GetRange(0, 3));
                // Only the 2 s burst is measured; the range from 1.5 to 2.6 s allows for polling
                // and trigger delays.
                Assert.InRange(logger.ElapsedTime.TotalSeconds, 1.5, 2.6);
            }
        }

        [Fact]
        public void IdleTimeShorterThanStopSecondsIsDropped()
        {
            // Busy 1 s, idle 0.5 s (dropped), busy 1 s, then idle (held).
            using (var busy = new BusyProcess(1, 0.5, 1))
            {
                logger.PrimaryProcess = busy.DisplayText;
                logger.StopTriggerSeconds = 1.5m;
                logger.Start();
                WaitWhileActive(10);

                Assert.Equal(LoggerStatus.Finished, logger.Status);
                // Within the two statuses that follow the first StopPending, the logger must
                // return to Running, because the 0.5 s idle gap is shorter than the 1.5 s stop
                // trigger.
                Assert.Contains(LoggerStatus.Running, statuses.GetRange(statuses.IndexOf(LoggerStatus.StopPending), 2));
                // Both 1 s bursts and the 0.5 s gap between them count, giving about 2.5 s.
                Assert.InRange(logger.ElapsedTime.TotalSeconds, 2, 3.1);
            }
        }

        [Fact]
        public void TitleChangeIsPartOfTheStopConditionWhenAskedFor()
        {
            // The window title of a console process does not change, so the idle time never stops the run.
            using (var busy = new BusyProcess(0.5))
            {
                logger.PrimaryProcess = busy.DisplayText;
                logger.StopTriggerWaitForTitleChange = true;
                logger.Start();
                // Waits 2.5 s, well past the 0.5 s busy phase, and still expects Running. Stop
                // then gives Stopped, not Finished.
                WaitWhileActive(2.5);

                Assert.Equal(LoggerStatus.Running, logger.Status);
                logger.Stop();
                Assert.Equal(LoggerStatus.Stopped, logger.Status);
            }
        }

        [Fact]
        public void ManualModeRunsFromStartToStop()
        {
            using (var idle = new BusyProcess())
            {
                logger.PrimaryProcess = idle.DisplayText;
                logger.ManualStartStopMode = true;
                logger.Start();
                // In manual mode, Start goes straight to Running even though the process is idle.
                Assert.Equal(LoggerStatus.Running, logger.Status);

                Thread.Sleep(600);
                logger.Stop();

                Assert.Equal(LoggerStatus.Finished, logger.Status);
                // The range brackets the 600 ms sleep between Start and Stop.
                Assert.InRange(logger.ElapsedTime.TotalSeconds, 0.5, 1.5);
            }
        }

        [Fact]
        public void SwitchingToManualModeDuringTheRunStartsTheMeasurement()
        {
            using (var idle = new BusyProcess())
            {
                logger.PrimaryProcess = idle.DisplayText;
                logger.Start();
                // Manual mode is switched on after Start, while the logger waits for load. The
                // test expects Running 600 ms later and Finished after Stop.
                logger.ManualStartStopMode = true;
                Thread.Sleep(600);

                Assert.Equal(LoggerStatus.Running, logger.Status);
                logger.Stop();
                Assert.Equal(LoggerStatus.Finished, logger.Status);
            }
        }
    }
}
