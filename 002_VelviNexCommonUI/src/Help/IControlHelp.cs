/*
 * Exposes the help topic identifier of a control that implements it.
 */
namespace VelviNex.Common.UI.Help
{
    public interface IControlHelp
    {
        string TopicId { get; }
    }
}
