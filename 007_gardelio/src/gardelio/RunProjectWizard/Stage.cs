/*
 * Lists ten run stages from Importing to Emailing; numeric values follow declaration order.
 */
namespace gardelio.RunProjectWizard
{
    public enum Stage
    {
        Importing,
        Standardization,
        Indexing,
        Matching,
        Processing,
        Overwriting,
        Preview,
        Exporting,
        Profiling,
        Emailing
    }
}
