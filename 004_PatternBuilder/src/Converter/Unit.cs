using System;

namespace PatternBuilder.Converter
{
    /// <summary>
    /// Immutable pair of descriptor and numeric value produced by parsing or conversion.
    /// </summary>
    public sealed class Unit
    {
        double privateValue;
        UnitDescriptior privateDescriptor;

        /// <summary>
        /// Only this assembly creates units, so descriptor is never reassigned afterwards.
        /// </summary>
        internal Unit(UnitDescriptior descriptor, double value)
        {
            Descriptior = descriptor;
            Value = value;
        }

        /// <summary>
        /// Gets the value of the unit.
        /// </summary>
        public double Value
        {
            get { return privateValue; }

            private set { privateValue = value; }
        }

        /// <summary>
        /// Gets the descriptor of the unit.
        /// </summary>
        public UnitDescriptior Descriptior
        {
            get { return privateDescriptor; }

            private set { privateDescriptor = value; }
        }
    }
}
