/*
 * Runs the console Program end to end through Run, so each test sees exactly what Main printed.
 * Bad or missing arguments must print help and start nothing. A busy primary must be timed and
 * written to the log file in the expected format. Load on an additional process must count, and a
 * missing primary must end the run with a message.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using VALSALOR.Tools.ProcessMonitoring.TimeLogging;
using VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.CLI;
using Xunit;

namespace VALSALOR.Tools.ProcessMonitoring.Tests
{
    /// <summary>
    /// The console program's jobs, joined as its start joins them. Console output is captured, so
    /// these tests run one after the other.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Swaps Console.Out for a StringWriter around one Main call and restores it in finally, so
        /// an exception from Main still leaves the real console in place.
        /// </summary>
        private static string Run(params string[] args)
        {
            var output = new StringWriter();
            var standardOutput = Console.Out;
            Console.SetOut(output);
            try
            {
                new Program(new ProcessTimeLogger()).Main(args);
            }
            finally
            {
                Console.SetOut(standardOutput);
            }

            return output.ToString();
        }

        [Theory]
        [InlineData()]
        [InlineData("-help")]
        [InlineData("-unknown")]
        [InlineData("-startcpu=ten")]
        public void HelpIsShownAndNothingRuns(params string[] args)
        {
            // No arguments, -help, an unknown option and a bad number must each show the
            // -primary=NAME help line and never print a status change.
            var output = Run(args);

            Assert.Contains("-primary=NAME", output);
            Assert.DoesNotContain("Status changed", output);
        }

        [Fact]
        public void MeasurementLogsHowLongThePrimaryProcessWasBusy()
        {
            var logfile = Path.GetTempFileName();
            using (var busy = new BusyProcess(2))
            {
                var output = Run("-primary=" + busy.DisplayText, "-group1=g1", "-group2=g2", "-infotext=info", "-logfile=" + logfile,
                    "-startcpu=20", "-startseconds=0.5", "-stopcpu=5", "-stopseconds=1");

                // The line must hold a timestamp, group1, group2, the info text and the process
                // name, separated by semicolons, with the elapsed time last. The 2 s busy phase
                // must measure between 1.5 and 3 s.
                var line = File.ReadAllText(logfile).Trim();
                Assert.Contains(line, output);
                var result = Regex.Match(line, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d;g1;g2;info;" + Regex.Escape(busy.DisplayText) + ";(.+)$");
                Assert.True(result.Success, line);
                Assert.InRange(TimeSpan.Parse(result.Groups[1].Value).TotalSeconds, 1.5, 3.0);
            }
        }

        [Fact]
        public void BusyAdditionalProcessCountsWithTheIdlePrimary()
        {
            using (var idle = new BusyProcess())
            using (var busy = new BusyProcess(1))
            {
                // The additional list ends in a semicolon and a space, so an empty entry must be
                // tolerated. With the primary idle and startseconds at 0, only the additional
                // process can supply the load that starts and finishes the run.
                var output = Run("-primary=" + idle.DisplayText, "-additional=" + busy.DisplayText + "; ", "-startcpu=20", "-startseconds=0", "-stopseconds=0.5");

                Assert.Contains(LoggerStatus.Finished.ToString(), output);
            }
        }

        [Fact]
        public void PrimaryProcessThatIsNotRunningEndsTheRun()
        {
            var output = Run("-primary=no-such-process");

            // The run must end with the not-running message and never reach Finished.
            Assert.Contains("'no-such-process' is not running", output);
            Assert.DoesNotContain(LoggerStatus.Finished.ToString(), output);
        }
    }
}
