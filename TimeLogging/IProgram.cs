namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI
{
    /// <summary>
    /// A front end. Its start creates it with the logger and hands it the command line.
    /// </summary>
    public interface IProgram
    {
        void Main(string[] args);
    }
}
