/*
 * Exception type for parser setup failures; it adds nothing beyond a message and an optional inner
 * exception.
 */
using System;

namespace PatternBuilder.Converter.Exceptions
{
    public class ParserInitializeException : Exception
    {
        public ParserInitializeException(string message)
            : base(message)
        {
        }

        public ParserInitializeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
