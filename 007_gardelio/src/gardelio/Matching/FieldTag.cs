namespace gardelio.Matching
{
    /// <summary>What a column of the match results holds: a field's data or one of the scores.</summary>
    public class FieldTag
    {
        /// <summary>A score column (0 to 100) of any kind.</summary>
        public bool IsScoreCol => IsIndividualFieldScore || IsGroupScoreCol || IsDefTotalScore || IsTotalScore;

        /// <summary>The score of one criterion.</summary>
        public bool IsIndividualFieldScore { get; set; }

        /// <summary>The score of a criteria group.</summary>
        public bool IsGroupScoreCol { get; set; }

        /// <summary>The total score of a definition.</summary>
        public bool IsDefTotalScore { get; set; }

        /// <summary>The pair's score: the best of its definitions' totals.</summary>
        public bool IsTotalScore { get; set; }

        /// <summary>Whether the pair passed a definition.</summary>
        public bool IsThresholdIndicator { get; set; }

        /// <summary>The column's name as the engine made it, before any caption is given.</summary>
        public string OriginalFieldName { get; set; }

        /// <summary>The definition the column belongs to; -1 for none.</summary>
        public int MatchDefinitionIndex { get; set; } = -1;

        /// <summary>The criterion of an individual score column (the first of a group's for a group score).</summary>
        public MatchCriteria MatchCriteria { get; set; }
    }
}
