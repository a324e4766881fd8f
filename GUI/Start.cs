/*
 * Entry point for the windowed build: runs Main on the single-threaded apartment that Windows
 * Forms needs, enables visual styles, then passes the arguments to Program with a new
 * ProcessTimeLogger.
 */
using System;
using System.Windows.Forms;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    public static class Start
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            new Program(new ProcessTimeLogger()).Main(args);
        }
    }
}
