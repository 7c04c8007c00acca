using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using PatternBuilder.Converter.Exceptions;
using PatternBuilder.Converter.Parsers;

namespace PatternBuilder.Converter
{
    /// <summary>
    /// The units the converter knows, read once from the unit elements of the embedded conversion
    /// table (id, name, symbol, plural).
    /// </summary>
    internal static class UnitRepository
    {
        private static readonly List<UnitDescriptior> units = LoadUnits();

        public static IEnumerable<UnitDescriptior> GetAllUnits()
        {
            return units;
        }

        public static UnitDescriptior GetUnit(int id)
        {
            UnitDescriptior unit = units.FirstOrDefault(u => u.UId == id);
            if (unit == null)
            {
                throw new UnitCreationException(string.Format(DictionaryResources.EXMSG_UNIT_CONVERTER_FORMAT_UNIT_NOTFOUND, id));
            }

            return unit;
        }

        /// <summary>
        /// Reads a number given in the unit; the unit's symbol, name or plural may follow it
        /// ("12.5 kg"). Throws FormatException when no number can be read.
        /// </summary>
        public static Unit ParseUnit(string s, UnitDescriptior unit)
        {
            string text = s.Trim();
            foreach (string suffix in new[] { unit.UnitPlural, unit.UnitName, unit.UnitSymbol })
            {
                if (!string.IsNullOrEmpty(suffix) && text.Length > suffix.Length &&
                    text.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                {
                    text = text.Substring(0, text.Length - suffix.Length).TrimEnd();
                    break;
                }
            }

            double value;
            if (!UnitParser.TryParse(text, out value))
            {
                throw new FormatException(string.Format(DictionaryResources.EXMSG_UNIT_CONVERTER_GENERIC_CONVERSION, s));
            }

            return new Unit(unit, value);
        }

        private static List<UnitDescriptior> LoadUnits()
        {
            var result = new List<UnitDescriptior>();
            var document = new XmlDocument { XmlResolver = null };
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PatternBuilder.Converter.Resources.UnitConversion.xml"))
            {
                document.Load(stream);
            }

            foreach (XmlElement element in document.SelectNodes("units/unit"))
            {
                var unit = new UnitDescriptior();
                unit.SetUId(int.Parse(element.GetAttribute("id"), CultureInfo.InvariantCulture));
                unit.SetUnitName(element.GetAttribute("name"));
                unit.SetUnitSymbol(element.GetAttribute("symbol"));
                unit.SetUnitPlural(element.GetAttribute("plural"));
                result.Add(unit);
            }

            return result;
        }
    }
}
