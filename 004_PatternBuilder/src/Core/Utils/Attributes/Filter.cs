using System;

namespace PatternBuilder.Core.Utils.Attributes
{
    /// <summary>
    /// A condition of a list query: a single field condition or a group of conditions.
    /// </summary>
    [Serializable]
    public abstract class Filter
    {
    }
}
