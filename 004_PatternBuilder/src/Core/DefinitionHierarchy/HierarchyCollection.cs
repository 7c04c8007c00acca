using System.Collections.Generic;

namespace PatternBuilder.Core.DefinitionHierarchy
{
    /// <summary>
    /// The nodes of a definition hierarchy an item is placed under.
    /// </summary>
    public class HierarchyCollection : List<IHierarchyNode>
    {
    }
}
