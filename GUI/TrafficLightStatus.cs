namespace VALSALOR.Tools.ProcessMonitoring.TimeLogging.UI.GUI
{
  /// <summary>Enum holding my predefined traffic light states.</summary>
  public enum TrafficLightStatus
  {
    /// <summary>
    /// Values are explicit, so reordering members leaves stored numbers unchanged.
    /// </summary>
    Off = 0,
    Red = 1,
    RedYellow = 2,
    Yellow = 3,
    YellowGreen = 4,
    Green = 5,
    TripleBlue = 6
  }
}
