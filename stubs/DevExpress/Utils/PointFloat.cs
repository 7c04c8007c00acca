// Stand-in for the DevExpress WinForms suite (not served by any registry): a point with float
// coordinates, where report controls sit in their band (hundredths of an inch); a resource keeps it
// as the text "x, y".
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Utils
{
    [TypeConverter(typeof(PointFloatConverter))]
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }

    /// <summary>Reads a PointFloat from its text "x, y" (invariant numbers).</summary>
    public class PointFloatConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) =>
            sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string text))
                return base.ConvertFrom(context, culture, value);
            var parts = text.Split(',');
            if (parts.Length != 2)
                throw new FormatException("A PointFloat is written \"x, y\": " + text);
            return new PointFloat(float.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                float.Parse(parts[1].Trim(), CultureInfo.InvariantCulture));
        }
    }
}
