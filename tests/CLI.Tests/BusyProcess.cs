using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

// The tests measure CPU load of processes they start: run in parallel they take each other's processors.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VALSALOR.Tools.ProcessMonitoring.Tests
{
    /// <summary>
    /// A bash process that waits half a second, then in turn burns one processor and sleeps for
    /// the given seconds, then sleeps for a minute. Its own CPU time is the burning. It is started
    /// in the background of another shell: Mono reads no CPU time of processes it started itself.
    /// </summary>
    public sealed class BusyProcess : IDisposable
    {
        private readonly Process process;

        public BusyProcess(params double[] burnThenSleepSeconds)
        {
            var steps = burnThenSleepSeconds.Select((seconds, i) => i % 2 == 0
                ? "burn " + (long)(seconds * 1000000)
                : "sleep " + seconds.ToString(CultureInfo.InvariantCulture));
            var script = "burn() { local end=$(( ${EPOCHREALTIME/./} + $1 )); while (( ${EPOCHREALTIME/./} < end )); do :; done; }; "
                + string.Join("; ", steps.Prepend("sleep 0.5").Append("exec sleep 60"));
            var starter = Process.Start(new ProcessStartInfo("bash", "-c \"(" + script + ") > /dev/null & echo $!\"") { UseShellExecute = false, RedirectStandardOutput = true });
            process = Process.GetProcessById(int.Parse(starter.StandardOutput.ReadLine()));
            starter.WaitForExit();
        }

        /// <summary>The process as the process lists show it, "bash (PID)".</summary>
        public string DisplayText
        {
            get { return "bash (" + process.Id + ")"; }
        }

        public void Dispose()
        {
            process.Kill();
        }
    }
}
