namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI
{
    /// <summary>
    /// The view's controls that the logic binds to a property.
    /// </summary>
    public enum MainViewControlName
    {
        ElapsedTime
    }
}
