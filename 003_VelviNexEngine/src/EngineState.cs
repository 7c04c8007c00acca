using System.ComponentModel;

namespace VelviNex.Engine
{
  /// <summary>
  /// The <see cref="T:VelviNex.Engine.EngineState" /> is used for passing feedback about the state of the Engine.
  /// </summary>
  public enum EngineState
  {
    /// <summary>
    /// Awaiting
    /// </summary>
    [Description("Awaiting")]
    Awaiting,

    /// <summary>
    /// Engine is executing
    /// </summary>
    [Description("Engine is executing")]
    IsBusy,

    /// <summary>
    /// Engine is executing (same as IsBusy)
    /// </summary>
    Busy = IsBusy,

    /// <summary>
    /// Engine is executing (same as IsBusy)
    /// </summary>
    Locked = IsBusy,

    /// <summary>
    /// Engine is executing (same as IsBusy)
    /// </summary>
    Started = IsBusy,

    /// <summary>
    /// Engine is awaiting work (same as Awaiting)
    /// </summary>
    Stopped = Awaiting
  }
}
