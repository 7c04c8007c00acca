using PatternBuilder.Core.DefinitionHierarchy;

namespace VelviNex.Common.Patterns
{
    /// <summary>
    /// A node for a vocabulary word; always at level 0 of the hierarchy.
    /// </summary>
    public class WordNode : BaseNode
    {
        public WordNode(int uiId, string name = null) : base(uiId, name)
        {
        }
    }
}
