using PatternBuilder.Core.DefinitionHierarchy;

namespace VelviNex.Common.Patterns
{
    /// <summary>
    /// A node for a property (attribute) of a definition.
    /// </summary>
    public class PropertyNode : BaseNode
    {
        public PropertyNode(int uiId, string name = null) : base(uiId, name)
        {
        }
    }
}
