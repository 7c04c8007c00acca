namespace gardelio.Matching
{
    /// <summary>The result columns a user may edit in the results grids (a grid column is named "col" and the field).</summary>
    public enum PreviewFinalResultsStaticFields
    {
        SimilarityScore,
        Scores,
        DiscoverIdentify
    }
}
