/*
 * An exception type built from a message alone, with no inner exception.
 */
using System;

namespace PatternBuilder.Converter.Exceptions
{
    public class UnitCreationException : Exception
    {
        public UnitCreationException(string message) : base(message) { }
    }
}
