using System.Collections.Generic;
using PatternBuilder.Core.Trees;

namespace PatternBuilder.BusinessLayer.RegularExpression.Generator
{
    /// <summary>
    /// A block of the generator's catalogue: a named expression of a kind (RegexpType), with a
    /// priority (lower wins among equally long matches), the blocks that may follow it
    /// (Contains) and, when the library has a pattern of the same name, that pattern's tree.
    /// </summary>
    public class BaseRegularExpression
    {
        public BaseRegularExpression(string name, string category, string matchExample, string baseExpression, RegexpType type, int priority)
        {
            Name = name;
            Category = category;
            MatchExample = matchExample;
            BaseExpression = baseExpression;
            Type = type;
            Priority = priority;
            Contains = new List<BaseRegularExpression>();
        }

        public string Name { get; private set; }

        public string Category { get; private set; }

        public string MatchExample { get; private set; }

        public string BaseExpression { get; private set; }

        /// <summary>
        /// The expression matched against text: the library pattern's when there is one, else the
        /// block's own.
        /// </summary>
        public string Expression
        {
            get
            {
                return RegularExpression != null && RegularExpression.Root != null && !string.IsNullOrEmpty(RegularExpression.Root.Regexp)
                    ? RegularExpression.Root.Regexp
                    : BaseExpression;
            }
        }

        public RegexpType Type { get; private set; }

        public int Priority { get; private set; }

        public List<BaseRegularExpression> Contains { get; private set; }

        public RegexpTree RegularExpression { get; set; }
    }
}
