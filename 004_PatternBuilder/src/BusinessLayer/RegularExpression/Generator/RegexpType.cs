/*
 * Lists eight regexp kinds as the RegexpType enum; no values are set, so Basic is 0 and Custom is
 * 7.
 */
namespace PatternBuilder.BusinessLayer.RegularExpression.Generator
{
    using PatternBuilder.Core.Common;
    using PatternBuilder.Core.Entities.Data.PropertyObjects;
    using PatternBuilder.Core.Extensions;

    public enum RegexpType
    {
        Basic,
        Delimeter,
        Unit,
        Text,
        Numeric,
        Size,
        UserInput,
        Custom
    }
}
