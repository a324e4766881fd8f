/*
 * Entry point without Windows Forms setup: passes the arguments to Program, together with a new
 * ProcessTimeLogger.
 */
using System;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.CLI;

public static class Start
{
	public static void Main(String[] args)
	{
		new Program(new ProcessTimeLogger()).Main(args);
	}
}
