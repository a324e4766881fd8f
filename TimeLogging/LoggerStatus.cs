namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging
{
    /// <summary>
    /// The steps of one run, in the order an automatic run takes them.
    /// </summary>
    public enum LoggerStatus
    {
        Stopped,
        WaitingForStart,
        StartPending,
        Running,
        StopPending,
        Finished
    }
}
