using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace VALSALOR.Tools.ProcessMonitoring.Tests
{
    internal static class Gui
    {
        /// <summary>A control that the designer keeps in a private field.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Handles window messages until done is true, for at most the given seconds.</summary>
        public static void PumpUntil(Func<bool> done, double seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
