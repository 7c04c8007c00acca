/*
 * Holds one score bucket: FromScore and ToScore bounds, the owning ScoreRangeList and a settable
 * Count, with Text showing the upper bound followed by a percent sign.
 */
namespace gardelio.FuzzyDups
{
    public class ScoreRange
    {
        public readonly double FromScore;
        public readonly double ToScore;
        public readonly ScoreRangeList ScoreRangeList;

        private int count;

        public ScoreRange(double fromScore, double toScore, ScoreRangeList scoreRangeList)
        {
            FromScore = fromScore;
            ToScore = toScore;
            ScoreRangeList = scoreRangeList;
        }

        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        public double Percent => 0;

        public string Text => ToScore + "%";
    }
}
