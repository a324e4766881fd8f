/*
 * Parses the command line and either prints help and returns, or runs the logger logic with the
 * console view and dialogs until it reports Stopped, then disposes it.
 */
using System;
using System.IO;
using System.Threading;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.CLI;

public class Program : IProgram
{
	private readonly IProcessTimeLogger processTimeLogger;

	public Program(IProcessTimeLogger processTimeLogger)
	{
		this.processTimeLogger = processTimeLogger;
	}

	public void Main(String[] args)
	{
		CommandlineArguments commandlineArguments = CommandlineArguments.Parse(args);

		if (commandlineArguments == null || args.Length == 0 || commandlineArguments.Help)
		{
			// Falls back to 1000 columns when reading the window width throws IOException.
			var maxLen = 1000;
			try
			{
				maxLen = Console.WindowWidth;
			}
			catch (IOException)
			{
			}

			Console.WriteLine(CommandlineArguments.GetHelptext(maxLen));
			return;
		}

		IUserInterfaceLogic userInterfaceLogic = new UserInterfaceLogic(new MainView(), commandlineArguments, processTimeLogger, new UiDialogs());
		userInterfaceLogic.Start();

		Boolean running = true;
		userInterfaceLogic.Stopped += (_, __) => { running = false; };

		do
		{
			// Sleep(0) only yields the time slice, so the loop keeps polling the flag that the
			// Stopped handler clears.
			Thread.Sleep(0);
		} while (running);

		userInterfaceLogic.Dispose();
	}
}
