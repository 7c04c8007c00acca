using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace gardelio.DataProfile
{
    /// <summary>
    /// The type of a column and who gave it. A new one is EmptyOrNull given by nobody. Its
    /// Description is the text the type is shown under; SetType takes that text back (or the
    /// type's name), so a menu can carry the type in its caption.
    /// </summary>
    public class ProfiledType
    {
        private static readonly Dictionary<ProfTypes, string> Descriptions = new Dictionary<ProfTypes, string>
        {
            { ProfTypes.EmptyOrNull, "Empty or null" },
            { ProfTypes.Char, "Letters" },
            { ProfTypes.Digit, "Digits" },
            { ProfTypes.Alphanumeric, "Letters and digits" },
            { ProfTypes.Punct, "Punctuation" },
            { ProfTypes.Mixed, "Mixed" },
            { ProfTypes.Numeric, "Number" },
            { ProfTypes.String, "Text" },
            { ProfTypes.Binary, "Binary" },
            { ProfTypes.Boolean, "True or false" },
            { ProfTypes.CreditCard, "Credit card" },
            { ProfTypes.Date, "Date" },
            { ProfTypes.Time, "Time" },
            { ProfTypes.Decimal, "Decimal" },
            { ProfTypes.Email, "E-mail" },
            { ProfTypes.Float, "Floating point" },
            { ProfTypes.Geo, "Geographic coordinates" },
            { ProfTypes.Hex, "Hexadecimal" },
            { ProfTypes.HTML, "HTML" },
            { ProfTypes.IPAddress, "IP address" },
            { ProfTypes.MICR, "MICR" },
            { ProfTypes.Month, "Month" },
            { ProfTypes.Phone, "Phone" },
            { ProfTypes.SWIFT, "SWIFT code" },
            { ProfTypes.URL, "Web address" },
            { ProfTypes.Week, "Week" }
        };

        public ProfTypes Type { get; private set; } = ProfTypes.EmptyOrNull;

        public ProfSource Source { get; private set; } = ProfSource.None;

        /// <summary>The text the type is shown under.</summary>
        public string Description => GetDescription(Type);

        public void SetType(ProfTypes type, ProfSource source)
        {
            Type = type;
            Source = source;
        }

        /// <summary>
        /// Sets the type shown under this description, or of this name (case is ignored). Throws
        /// ArgumentException for a text that names no type.
        /// </summary>
        public void SetType(string description, ProfSource source)
        {
            var match = Descriptions.Where(d => string.Equals(d.Value, description, StringComparison.OrdinalIgnoreCase))
                .Select(d => (ProfTypes?)d.Key).FirstOrDefault();
            if (match == null && Enum.TryParse(description, true, out ProfTypes named) && Enum.IsDefined(typeof(ProfTypes), named))
                match = named;
            if (match == null)
                throw new ArgumentException("No column type is called '" + description + "'.", nameof(description));
            SetType(match.Value, source);
        }

        public static string GetDescription(ProfTypes type)
        {
            return Descriptions.TryGetValue(type, out var description) ? description : type.ToString();
        }

        /// <summary>
        /// A 16x16 picture of the type for menus and cells: the first letter of its description
        /// on a square coloured by who gave it (grey nobody, blue the profiler, green the user).
        /// </summary>
        public Image ToImage()
        {
            var bitmap = new Bitmap(16, 16);
            var back = Source == ProfSource.UserDefined ? Color.SeaGreen : Source == ProfSource.BuiltIn ? Color.SteelBlue : Color.Gray;
            using (var graphics = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(back))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.FillRectangle(brush, 1, 1, 14, 14);
                graphics.DrawString(Description.Substring(0, 1), font, Brushes.White, new RectangleF(0, 0, 16, 16), format);
            }

            return bitmap;
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
