using System.Collections.Generic;

namespace gardelio.Matching
{
    /// <summary>
    /// The match definitions of a scenario. A pair of records matches when it passes any of
    /// them; each is shown and edited through its visualizator.
    /// </summary>
    public class MultipleMatchDefinitionsManager
    {
        internal List<MatchDefinitionVisualizator> Visualizators { get; } = new List<MatchDefinitionVisualizator>();

        public int Count => Visualizators.Count;

        /// <summary>The criteria of the definition at the index.</summary>
        public MatchCriteriaList this[int index] => Visualizators[index].MatchCriteriaList;
    }
}
