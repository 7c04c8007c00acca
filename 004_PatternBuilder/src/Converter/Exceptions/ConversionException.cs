/*
 * Exception type for conversion failures; it adds nothing beyond a message and an optional inner
 * exception.
 */
using System;

namespace PatternBuilder.Converter.Exceptions
{
    public class ConversionException : Exception
    {
        public ConversionException(string message)
            : base(message)
        {
        }

        public ConversionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
