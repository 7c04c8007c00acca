using PatternBuilder.Converter.Contracts;

namespace PatternBuilder.Converter
{
    /// <summary>
    /// Converts a value between two units by a factor: the value in "to" is the value in "from"
    /// times the factor. A rule read from the conversion table is active: it can make the rule
    /// that converts the other way. A rule made that way is not active, so it makes no further
    /// rules.
    /// </summary>
    internal sealed class AffineTransformConverter : IConverter
    {
        private readonly int from;
        private readonly int to;
        private readonly double factor;

        public AffineTransformConverter(int from, int to, double factor)
            : this(from, to, factor, true)
        {
        }

        private AffineTransformConverter(int from, int to, double factor, bool isRuleActive)
        {
            this.from = from;
            this.to = to;
            this.factor = factor;
            IsRuleActive = isRuleActive;
        }

        public bool IsRuleActive { get; private set; }

        public bool IsRuleApplicable(UnitDescriptior src, UnitDescriptior dest)
        {
            return src != null && dest != null && src.UId == from && dest.UId == to;
        }

        public Unit Convert(Unit unit)
        {
            return new Unit(UnitRepository.GetUnit(to), unit.Value * factor);
        }

        /// <summary>
        /// The rule the other way.
        /// </summary>
        public IConverter CreateRule()
        {
            return new AffineTransformConverter(to, from, 1 / factor, false);
        }
    }
}
