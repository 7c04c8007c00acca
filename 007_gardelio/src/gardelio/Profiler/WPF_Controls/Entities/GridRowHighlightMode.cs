/*
 * Lists grid row highlight states; Valid is zero, so it is the default.
 */
namespace gardelio.Profiler.WPF_Controls.Entities
{
    public enum GridRowHighlightMode
    {
        Valid,
        Invalid,
        Empty,
        Filtered,
        None
    }
}
