using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace VALSALOR.Tools.ProcessMonitoring.ProcessExtensions
{
    public static class ProcessExtensions
    {
        private static readonly Regex DisplayTextPattern = new Regex(@"^.* \((\d+)\)$");

        public static List<ProcessNameAndId> GetProcessNamesAndIds(Process[] processes)
        {
            return processes.Select(process => new ProcessNameAndId(process.ProcessName, process.Id)).ToList();
        }

        /// <summary>
        /// The running processes that the texts name. A display text "name (PID)" names that
        /// process, a plain name every process of that name. Texts are trimmed and empty ones
        /// skipped.
        /// </summary>
        public static List<Process> FindProcesses(IEnumerable<string> processTexts)
        {
            var processes = new List<Process>();
            foreach (var text in processTexts.Select(t => (t ?? string.Empty).Trim()).Where(t => t.Length > 0))
            {
                var match = DisplayTextPattern.Match(text);
                if (!match.Success)
                {
                    processes.AddRange(Process.GetProcessesByName(text));
                    continue;
                }

                try
                {
                    processes.Add(Process.GetProcessById(int.Parse(match.Groups[1].Value)));
                }
                catch (ArgumentException)
                {
                    // No process runs with that PID.
                }
            }

            return processes;
        }
    }

    /// <summary>
    /// A process as the process lists show it. Two instances are equal when name and PID are.
    /// </summary>
    public class ProcessNameAndId
    {
        public static readonly ProcessNameAndId Empty = new ProcessNameAndId(string.Empty, 0);

        public ProcessNameAndId(string name, int id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; }

        public int Id { get; }

        public string DisplayText
        {
            get { return string.Format("{0} ({1})", Name, Id); }
        }

        public override bool Equals(object obj)
        {
            var other = obj as ProcessNameAndId;
            return other != null && other.Name == Name && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
