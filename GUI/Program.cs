using System.Windows.Forms;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
    public class Program : IProgram
    {
        private readonly TimeLogging.IProcessTimeLogger processTimeLogger;

        public Program(TimeLogging.IProcessTimeLogger processTimeLogger)
        {
            this.processTimeLogger = processTimeLogger;
        }

        public void Main(string[] args)
        {
            var arguments = CommandlineArguments.Parse(args);
            // Null means the arguments did not parse. The help screen is shown instead, and the
            // program ends when it closes.
            if (arguments == null || arguments.Help)
            {
                Application.Run(new HelpScreen());
                return;
            }

            var mainForm = new MainForm();

            // there is an indirect reference in UserInterfaceLogic to the MainForm .. so if the MainForm isn't strongly referenced somewhere else it will be GC'ed as usual
            new UserInterfaceLogic(mainForm, arguments, this.processTimeLogger, new UiDialogs());

            // Blocks until the main form closes. The message loop keeps it referenced until then.
            Application.Run(mainForm);
        }
    }
}
