/*
 * Declares an internal contract for unit conversion rules, each checked against a source and
 * destination descriptor pair.
 */
using PatternBuilder.Core.Common;
using System;
namespace PatternBuilder.Converter.Contracts
{
    interface IConverter
    {
        bool IsRuleActive { get; }

        bool IsRuleApplicable(UnitDescriptior src, UnitDescriptior dest);

        Unit Convert(Unit unit);

        IConverter CreateRule();
    }
}
