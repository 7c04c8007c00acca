/*
 * Builds a histogram of scores on a 0 to 100 scale. The constructor splits the scale into equal
 * ranges and adds one extra bucket for a perfect score. Add then counts each score in the first
 * bucket whose bounds contain it.
 */
using System.Collections.Generic;

namespace gardelio.FuzzyDups
{
    public class ScoreRangeList
    {
        List<ScoreRange> scoreRangeList = new List<ScoreRange>();
        public ScoreRangeList(int numberOfRanges)
        {
            // With 4 ranges the width is 25, giving 0-25, 25-50, 50-75 and 75-99.9999, followed by
            // the 99.9999-100 bucket.
            double rangeBoundary = (100 / (float)numberOfRanges);
            
            double fromScore = 0;
            for (int i = 0; i < numberOfRanges; i++)
            {
                double toScore;
                if (i < (numberOfRanges - 1))
                {
                    toScore = fromScore + rangeBoundary;
                }
                else
                {
                    toScore = 99.9999;
                }
                ScoreRange fuzzyScoreRange = new ScoreRange(fromScore, toScore, this);
                fromScore = toScore;

                scoreRangeList.Add(fuzzyScoreRange);
            }
            ScoreRange scoreRange100 = new ScoreRange(99.9999, 100, this);
            scoreRangeList.Add(scoreRange100);
        }
        public ScoreRange this[int index]
        {
            get { return scoreRangeList[index]; }
        }
        public int Count
        {
            get { return scoreRangeList.Count; }
        }
        public void Add(double score)
        {
            for (int i = 0; i < scoreRangeList.Count; i++)
            {
                ScoreRange fuzzyScoreRange = scoreRangeList[i];
                // Both bounds are inclusive and the loop stops at the first match, so a boundary
                // score such as 25 goes to the lower range. A score outside 0..100 is not counted
                // at all.
                if(score >= fuzzyScoreRange.FromScore && score <= fuzzyScoreRange.ToScore)
                {                    
                    fuzzyScoreRange.Count++;
                    return;
                }
            }
        }
    }
}
