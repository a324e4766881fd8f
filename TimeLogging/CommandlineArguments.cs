/*
 * Holds the settings of one run and converts them to and from option tokens. The static Options
 * table drives everything: Parse looks each token up in it and calls the entry's Set, ToLines
 * calls each entry's Format, and GetHelptext prints each entry's name and help. One new entry
 * therefore makes an option parsable, savable and documented. Values absent from the input keep
 * the property initializers, which the help texts repeat as defaults.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI
{
    /// <summary>
    /// The settings of a run. Each option is one token, "-name=value" or the flag "-name", so the
    /// same lines serve as a settings file with one option per line.
    /// </summary>
    public class CommandlineArguments
    {
        /// <summary>
        /// Table order fixes the order of saved lines and of the help. A null ValueName marks a
        /// flag, and Parse uses it to require or forbid '=value'.
        /// </summary>
        private static readonly Option[] Options =
        {
            Option.Text("primary", "NAME", "The process to watch: a name (the first process of that name) or 'name (PID)'.", (a, v) => a.PrimaryProcess = v, a => a.PrimaryProcess),
            Option.Text("additional", "NAMES", "Further processes whose CPU counts with the primary's, separated by ';' (a name means every process of that name).", (a, v) => a.AdditionalProcesses = v.Split(';'), a => string.Join(";", a.AdditionalProcesses)),
            Option.Text("group1", "TEXT", "First group of the result line.", (a, v) => a.Group1 = v, a => a.Group1),
            Option.Text("group2", "TEXT", "Second group of the result line.", (a, v) => a.Group2 = v, a => a.Group2),
            Option.Text("infotext", "TEXT", "Free text of the result line.", (a, v) => a.Infotext = v, a => a.Infotext),
            Option.Text("logfile", "FILE", "File that each result line is appended to.", (a, v) => a.Logfile = v, a => a.Logfile),
            Option.Number("startcpu", "PERCENT", "Start trigger: CPU load in percent of all processors (default 10).", (a, v) => a.StartTriggerCpuPercent = v, a => a.StartTriggerCpuPercent),
            Option.Number("startseconds", "SECONDS", "Start trigger: how long the load must stay at or above it (default 1).", (a, v) => a.StartTriggerSeconds = v, a => a.StartTriggerSeconds),
            Option.Number("stopcpu", "PERCENT", "Stop trigger: CPU load in percent of all processors (default 5).", (a, v) => a.StopTriggerCpuPercent = v, a => a.StopTriggerCpuPercent),
            Option.Number("stopseconds", "SECONDS", "Stop trigger: how long the stop condition must hold (default 2).", (a, v) => a.StopTriggerSeconds = v, a => a.StopTriggerSeconds),
            Option.Flag("stopwhenresponding", "Stop only while the primary process's UI responds.", (a, v) => a.StopTriggerUiIsResponding = v, a => a.StopTriggerUiIsResponding),
            Option.Flag("stopontitlechange", "Stop only once the primary process's window title differs from the one at start.", (a, v) => a.StopTriggerWaitForTitleChange = v, a => a.StopTriggerWaitForTitleChange),
            Option.Flag("manual", "Manual start/stop: the measurement starts at once and ends on Stop.", (a, v) => a.ManualStartStopMode = v, a => a.ManualStartStopMode),
            Option.Flag("keepontop", "Keep the window on top of others.", (a, v) => a.KeepOnTop = v, a => a.KeepOnTop),
            Option.Flag("help", "Show this text.", (a, v) => a.Help = v, a => a.Help)
        };

        /// <summary>
        /// Starts empty rather than null, so Format's Join and the view get an empty list when no
        /// -additional was given.
        /// </summary>
        private IEnumerable<string> additionalProcesses = new string[0];

        public string PrimaryProcess { get; set; }

        /// <summary>Entries are kept trimmed, with empty ones left out.</summary>
        public IEnumerable<string> AdditionalProcesses
        {
            get { return additionalProcesses; }
            // The entries are copied to an array once: ' a ; ;b' split on ';' gives ['a', 'b']. A
            // null value throws from Select.
            set { additionalProcesses = value.Select(p => p.Trim()).Where(p => p.Length > 0).ToArray(); }
        }

        public string Group1 { get; set; }

        public string Group2 { get; set; }

        public string Infotext { get; set; }

        public string Logfile { get; set; }

        /// <summary>
        /// The four trigger defaults are also quoted in the help texts, so change both together.
        /// </summary>
        public decimal StartTriggerCpuPercent { get; set; } = 10;

        public decimal StartTriggerSeconds { get; set; } = 1;

        public decimal StopTriggerCpuPercent { get; set; } = 5;

        public decimal StopTriggerSeconds { get; set; } = 2;

        public bool StopTriggerUiIsResponding { get; set; }

        public bool StopTriggerWaitForTitleChange { get; set; }

        public bool ManualStartStopMode { get; set; }

        public bool KeepOnTop { get; set; }

        public bool Help { get; set; }

        /// <summary>
        /// Null when an option is unknown, misses its value, has one that it does not take, or has
        /// one that does not convert. Blank entries, such as empty lines of a file, are skipped.
        /// </summary>
        public static CommandlineArguments Parse(IEnumerable<string> args)
        {
            // Parsing starts from the defaults, so an empty sequence gives a default object rather
            // than null.
            var arguments = new CommandlineArguments();
            // Only the blank check trims. The token itself keeps its spaces, so '-group1= x '
            // stores ' x '.
            foreach (var arg in args.Where(a => a.Trim().Length > 0))
            {
                // Splits at the first '=', so values may contain '=': '-infotext=a=b' gives the
                // name '-infotext' and the value 'a=b'.
                var separator = arg.IndexOf('=');
                var name = separator < 0 ? arg : arg.Substring(0, separator);
                var value = separator < 0 ? null : arg.Substring(separator + 1);
                // Names are matched after trimming and without regard to case, so ' -PRIMARY=x'
                // finds primary.
                var option = Options.FirstOrDefault(o => string.Equals("-" + o.Name, name.Trim(), StringComparison.OrdinalIgnoreCase));
                // One bad token rejects everything. A flag with '=x' fails the presence test, and
                // so does a text option without '='. '-group1=' passes with an empty value. A
                // repeated option is not an error: the later token overwrites the earlier one.
                if (option == null || (value == null) != (option.ValueName == null) || !option.Set(arguments, value)) { return null; }
            }

            return arguments;
        }

        /// <summary>
        /// The options that give these settings back when parsed, one per line.
        /// </summary>
        public IEnumerable<string> ToLines()
        {
            // Text options that are null and flags that are false leave no line, while numbers
            // always appear. The additional option always gives a line, '-additional=' when the
            // list is empty, and that parses back to an empty list.
            return Options.Select(o => o.Format(this)).Where(line => line != null);
        }

        /// <summary>
        /// What the program does and every option, with lines no longer than maxLen where words allow.
        /// </summary>
        public static string GetHelptext(int maxLen)
        {
            // Each paragraph and each option goes through AppendWrapped, so each one starts on a
            // new line.
            var text = new StringBuilder();
            AppendWrapped(text, string.Empty, "Logs how long processes are busy: waits until their CPU load rises (start trigger), measures until it falls back (stop trigger), and logs the time as 'date time;group1;group2;infotext;primary;elapsed'.", maxLen);
            AppendWrapped(text, string.Empty, "Options (a settings file holds the same, one per line):", maxLen);
            foreach (var option in Options)
            {
                var usage = "  -" + option.Name + (option.ValueName == null ? string.Empty : "=" + option.ValueName);
                AppendWrapped(text, usage, option.Help, maxLen);
            }

            return text.ToString();
        }

        /// <summary>
        /// Appends start and the words after it; each further line is indented.
        /// </summary>
        private static void AppendWrapped(StringBuilder text, string start, string words, int maxLen)
        {
            // Only option lines, which have a start, indent their continuation lines, so the help
            // sits indented below the usage.
            var indent = start.Length > 0 ? "      " : string.Empty;
            var line = start;
            foreach (var word in words.Split(' '))
            {
                // A line breaks only once it already holds text, so a word longer than maxLen
                // stands alone on an over-long line. With maxLen 20 and the start '
                // -logfile=FILE' (15 chars), 'File' fits exactly (15+1+4=20). The next word,
                // 'that', would make 25, so it starts a new line as '      that'.
                if (line.Trim().Length > 0 && line.Length + 1 + word.Length > maxLen)
                {
                    text.AppendLine(line);
                    line = indent + word;
                }
                else
                {
                    // An empty start takes the first word without a leading space.
                    line += (line.Trim().Length > 0 ? " " : string.Empty) + word;
                }
            }

            text.AppendLine(line);
        }

        /// <summary>
        /// One row of the table. Set returns false to reject a value that does not convert. Format
        /// returns null to leave the option out of ToLines.
        /// </summary>
        private class Option
        {
            public string Name;
            public string ValueName;
            public string Help;
            public Func<CommandlineArguments, string, bool> Set;
            public Func<CommandlineArguments, string> Format;

            public static Option Text(string name, string valueName, string help, Action<CommandlineArguments, string> set, Func<CommandlineArguments, string> get)
            {
                // Stores the value as given, an empty string included; this Set never fails.
                return new Option
                {
                    Name = name, ValueName = valueName, Help = help,
                    Set = (a, v) => { set(a, v); return true; },
                    Format = a => get(a) == null ? null : "-" + name + "=" + get(a)
                };
            }

            public static Option Number(string name, string valueName, string help, Action<CommandlineArguments, decimal> set, Func<CommandlineArguments, decimal> get)
            {
                return new Option
                {
                    Name = name, ValueName = valueName, Help = help,
                    Set = (a, v) =>
                    {
                        decimal number;
                        // Reads in the invariant culture, as Format writes, so saved files load on
                        // any machine: '2.5' gives 2.5. The style also allows thousands
                        // separators, so '1,5' reads as 15.
                        if (!decimal.TryParse(v, NumberStyles.Number, CultureInfo.InvariantCulture, out number)) { return false; }
                        set(a, number);
                        return true;
                    },
                    Format = a => "-" + name + "=" + get(a).ToString(CultureInfo.InvariantCulture)
                };
            }

            public static Option Flag(string name, string help, Action<CommandlineArguments, bool> set, Func<CommandlineArguments, bool> get)
            {
                // Set ignores the value, which Parse has already made sure is absent, and only
                // turns the flag on. An absent flag keeps false.
                return new Option
                {
                    Name = name, Help = help,
                    Set = (a, v) => { set(a, true); return true; },
                    Format = a => get(a) ? "-" + name : null
                };
            }
        }
    }
}
