using System.Collections.Generic;

namespace gardelio.Matching
{
    /// <summary>The criteria of one match definition, in their order.</summary>
    public class MatchCriteriaList
    {
        public List<MatchCriteria> InternalMatchCriteriaList { get; } = new List<MatchCriteria>();

        public int Count => InternalMatchCriteriaList.Count;

        public MatchCriteria this[int index] => InternalMatchCriteriaList[index];

        public void Add(MatchCriteria matchCriteria)
        {
            matchCriteria.Owner = this;
            InternalMatchCriteriaList.Add(matchCriteria);
        }

        public bool Remove(MatchCriteria matchCriteria)
        {
            if (!InternalMatchCriteriaList.Remove(matchCriteria))
                return false;
            matchCriteria.Owner = null;
            return true;
        }

        public int IndexOf(MatchCriteria matchCriteria) => InternalMatchCriteriaList.IndexOf(matchCriteria);
    }
}
