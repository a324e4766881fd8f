/*
 * Tests CommandlineArguments in three ways: a bad option makes Parse return null, parsed settings
 * survive a round trip through ToLines and Parse, and the help text fits a given width and lists
 * each option.
 */
using System.Linq;

using VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI;
using Xunit;

namespace VALSALOR.Tools.ProcessMonitoring.Tests
{
    public class CommandlineArgumentsTests
    {
        [Theory]
        [InlineData("-unknown=1")]
        [InlineData("-startcpu=ten")]
        [InlineData("-primary")]
        [InlineData("-manual=yes")]
        [InlineData("primary=x")]
        public void ArgumentThatDoesNotParseGivesNull(string arg)
        {
            // A valid -group1 comes before each bad argument, so the null result is down to the
            // bad one alone. The cases cover an unknown name, a value that is not a number, a
            // missing value, a value given to a flag, and a missing leading dash.
            Assert.Null(CommandlineArguments.Parse(new[] { "-group1=g", arg }));
        }

        [Fact]
        public void SettingsGiveThemselvesBackAsLines()
        {
            // The lines mix odd spacing, an empty entry, an empty element between two semicolons
            // and an upper-case flag. The asserts expect trimmed, non-empty additional names,
            // case-insensitive flags, and a start CPU of 10 when -startcpu is absent.
            var lines = new[] { "-primary=bash (12)", "-additional= a ;;b (3)", "-infotext=one two", "-stopseconds=2.5", "", "-STOPONTITLECHANGE", "-keepontop" };
            var arguments = CommandlineArguments.Parse(lines);

            Assert.Equal(new[] { "a", "b (3)" }, arguments.AdditionalProcesses);
            Assert.Equal(2.5m, arguments.StopTriggerSeconds);
            Assert.Equal(10m, arguments.StartTriggerCpuPercent);
            Assert.True(arguments.StopTriggerWaitForTitleChange);
            Assert.False(arguments.ManualStartStopMode);

            // Parsing the output of ToLines again must give the same lines, and the additional
            // list comes back joined by a single semicolon.
            var again = CommandlineArguments.Parse(arguments.ToLines());
            Assert.Equal(arguments.ToLines(), again.ToLines());
            Assert.Contains("-additional=a;b (3)", again.ToLines());
        }

        [Fact]
        public void HelptextNamesEveryOptionWithinTheWidth()
        {
            var lines = CommandlineArguments.GetHelptext(60).TrimEnd().Split('\n').Select(l => l.TrimEnd('\r')).ToList();

            Assert.All(lines, line => Assert.True(line.Length <= 60, line));
            Assert.Contains(lines, line => line.StartsWith("  -stopontitlechange "));
            // Exactly 15 lines begin with two spaces and a dash, one per option.
            Assert.Equal(15, lines.Count(line => line.StartsWith("  -")));
        }
    }
}
