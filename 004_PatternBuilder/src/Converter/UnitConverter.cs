using System;
using System.Collections.Generic;
using System.Linq;
using PatternBuilder.Converter.Collections;
using PatternBuilder.Converter.Contracts;
using PatternBuilder.Converter.Exceptions;
using PatternBuilder.Converter.Factoryes;
using PatternBuilder.Converter.Patterns;

namespace PatternBuilder.Converter
{
    /// <summary>
    /// Represents a conversion between a pair of units.
    /// </summary>
    public sealed class UnitConversion
    {
        //The unit to convert from.
        private UnitDescriptior from;

        //The unit to convert to.
        private UnitDescriptior to;

        /// <summary>
        /// Initializes a new instance of the Conversion class. 
        /// </summary>
        /// <param name="conversion">The conversion in format "xx->yy"</param>
        public UnitConversion(string conversion)
        {
            // Whitespace-only input is rejected here as if it were null.
            if (string.IsNullOrWhiteSpace(conversion))
                throw new ArgumentNullException(nameof(conversion));

            // Empty pieces are dropped, so extra separators still leave two names when both are
            // present.
            var converstionFromTo = conversion.Split(new[] { ConverterUtility.ConversionSeparatorChars }, StringSplitOptions.RemoveEmptyEntries);

            // Only the first two pieces are used; anything after the target name is ignored.
            if (converstionFromTo.Length < 2)
                throw new ArgumentException(DictionaryResources.EXMSG_UNIT_CONVERTER_INCOMPLETE_CONVERSION, nameof(conversion));

            // Names are matched exactly against UnitName; an unknown name yields null and is
            // reported below.
            From = UnitConverter.Units[converstionFromTo[0]];
            To = UnitConverter.Units[converstionFromTo[1]];

            if (From == null)
                throw new ArgumentException(string.Format(DictionaryResources.EXMSG_UNIT_CONVERTER_FORMAT_UNIT_NOTFOUND, converstionFromTo[0]), "from");
            if (To == null)
                throw new ArgumentException(string.Format(DictionaryResources.EXMSG_UNIT_CONVERTER_FORMAT_UNIT_NOTFOUND, converstionFromTo[1]), "to");
        }

        /// <summary>
        /// Initializes a new instance of the Conversion class. 
        /// </summary>
        /// <param name="from">The unit to convert from.</param>
        /// <param name="to">The unit to convert to.</param>
        public UnitConversion(string from, string to)
        {
            if (string.IsNullOrEmpty(from))
                throw new ArgumentNullException(nameof(from));
            if (string.IsNullOrEmpty(to))
                throw new ArgumentNullException(nameof(to));

            From = UnitConverter.Units[from];
            To = UnitConverter.Units[to];

            if (From == null)
                throw new ArgumentException(string.Format(DictionaryResources.EXMSG_UNIT_CONVERTER_FORMAT_UNIT_NOTFOUND, from), nameof(from));
            if (To == null)
                throw new ArgumentException(string.Format(DictionaryResources.EXMSG_UNIT_CONVERTER_FORMAT_UNIT_NOTFOUND, to), nameof(to));
        }

        /// <summary>
        /// Gets the unit to convert from.
        /// </summary>
        public UnitDescriptior From
        {
            get { return from; }

            private set { from = value; }
        }

        /// <summary>
        /// Gets the unit to convert to.
        /// </summary>
        public UnitDescriptior To
        {
            get { return to; }

            private set { to = value; }
        }

        public override string ToString()
        {
            // Uses the descriptors' ToString, so the result is "name" + separator + "name".
            return string.Join(ConverterUtility.ConversionSeparatorChar, From, To);
        }
    }

    /// <summary>
    /// Provides static method for converting units.
    /// </summary>
    public static class UnitConverter
    {
        /// <summary>
        /// The entry of a unit list that stands for no unit.
        /// </summary>
        public const string NoUnitLbl = "(no unit)";

        /// <summary>
        /// Converts a string representation of a value in a specified unit to another unit. 
        /// </summary>
        /// <param name="s">A string containing a number to convert.</param>
        /// <param name="conversion">The conversion to use.</param>
        /// <returns></returns>
        public static Unit Convert(string s, UnitConversion conversion)
        {
            if (conversion == null)
                throw new ArgumentNullException(nameof(conversion));

            return Convert(s, conversion.From, conversion.To);
        }

        /// <summary>
        /// Converts a string representation of a value in a specified unit to another unit. 
        /// </summary>
        /// <param name="s">A string containing a number to convert.</param>
        /// <param name="from">A string representing the unit to convert from.</param>
        /// <param name="to">A string representing the unit to convert to.</param>
        /// <returns></returns>
        public static Unit Convert(string s, UnitDescriptior from, UnitDescriptior to)
        {
            // Null or blank input is rejected before any parsing is attempted.
            if (string.IsNullOrWhiteSpace(s))
                throw new ArgumentException(DictionaryResources.EXMSG_UNIT_CONVERTER_INCOMPLETE_RESOLUTION, nameof(s));

            if (from == null)
                throw new UnitCreationException(DictionaryResources.EXMSG_UNIT_CONVERTER_INIT_BASE);
            if (to == null)
                throw new UnitCreationException(DictionaryResources.EXMSG_UNIT_CONVERTER_INIT_DESTINATION);

            // Any parsing or conversion failure, including a missing converter, is wrapped so
            // callers see one exception type with the input text.
            try
            {
                return UnitConverter.Convert(UnitRepository.ParseUnit(s, from), to);
            }
            catch (Exception ex)
            {
                throw new ConversionException(string.Format(DictionaryResources.EXMSG_UNIT_CONVERTER_GENERIC_CONVERSION, s), ex);
            }
        }

        static Unit Convert(Unit unit, UnitDescriptior to)
        {
            if (to == null)
                throw new UnitCreationException(DictionaryResources.EXMSG_UNIT_CONVERTER_INIT_DESTINATION);

            // Same-id units are returned as is, without looking up a converter.
            if (unit.Descriptior.UId == to.UId)
                return unit;

            IConverter converter = ConvertersFactory.CreateConverter(unit.Descriptior, to);

            if (converter == null)
                throw new ConversionException(string.Format(DictionaryResources.EXMSG_UNIT_CONVERTER_FORMAT_CONVERSION_NOTFOUND, unit.Descriptior.UnitName, to.UnitName));

            // The converter builds the resulting unit in the target descriptor.
            return converter.Convert(unit);
        }

        /// <summary>
        /// Gets the collection of available units.
        /// </summary>
        public static UnitDescriptorCollection Units
        {
            // Builds and sorts a fresh collection on every access, so callers may change it
            // without affecting others.
            get
            {
                UnitDescriptorCollection units = new UnitDescriptorCollection();
                units.AddRange(UnitRepository.GetAllUnits());
                units.Sort();
                return units;
            }
        }

        /// <summary>
        /// Lists targets reachable from the descriptor, excluding itself; a null descriptor gives
        /// an empty list.
        /// </summary>
        public static UnitDescriptorCollection GetAllowedConversions(UnitDescriptior descriptor)
        {
            UnitDescriptorCollection conversions = new UnitDescriptorCollection();

            if (descriptor == null)
                return conversions;

            foreach (UnitDescriptior descriptorTo in UnitConverter.Units)
            {
                // Probing each target can add derived converters to the shared cache as a side
                // effect.
                if (descriptor.UId != descriptorTo.UId && ConvertersFactory.CreateConverter(descriptor, descriptorTo) != null)
                    conversions.Add(descriptorTo);
            }
            conversions.Sort();
            return conversions;
        }
    }
}
