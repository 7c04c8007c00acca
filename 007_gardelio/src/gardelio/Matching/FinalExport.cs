namespace gardelio.Matching
{
    /// <summary>
    /// The final export of a project's match results: one output record per group and per record
    /// outside any group. So far only the type the engine's preview job takes; its run, its
    /// events and its table are still missing.
    /// </summary>
    public class FinalExport
    {
    }
}
