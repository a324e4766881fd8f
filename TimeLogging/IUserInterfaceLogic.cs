using System;

namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI
{
    public interface IUserInterfaceLogic : IDisposable
    {
        /// <summary>Raised when a run has ended, with or without a result.</summary>
        event EventHandler Stopped;

        /// <summary>Starts a run with the view's settings.</summary>
        void Start();
    }
}
