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
    IsBusy
  }
}
