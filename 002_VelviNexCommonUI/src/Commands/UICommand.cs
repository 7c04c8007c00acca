namespace VelviNex.Common.UI.Commands
{
    /// <summary>
    /// A command that a view registers with its host window (IMasterView).
    /// </summary>
    public class UICommand
    {
    }
}
