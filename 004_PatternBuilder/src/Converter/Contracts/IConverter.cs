using PatternBuilder.Core.Common;
using PatternBuilder.Log;
using System;
namespace PatternBuilder.Converter.Contracts
{
    /// <summary>
    /// No access modifier, so this interface is internal to its assembly.
    /// </summary>
    interface IConverter
    {
        bool IsConvertible();

        bool AreCompatible(UnitDescriptior src, UnitDescriptior dest);

        Unit ConvertUnit(Unit unit);

        IConverter Clone();
    }
}
