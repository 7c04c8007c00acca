using System.Collections.Generic;
using gardelio.DataProfile;

namespace gardelio.Data.QualityII
{
    /// <summary>
    /// The regular expression patterns that tell a column's type: the predefined patterns of each
    /// type, and the column type (ProfTypes) a pattern type stands for. A user's own pattern is
    /// of the type Custom: it is counted in the profile but gives no type.
    /// </summary>
    public static class RegexTypeGuesser
    {
        public enum Types
        {
            Email,
            Phone,
            Date,
            Time,
            CreditCard,
            URL,
            IPAddress,
            Hex,
            SWIFT,
            MICR,
            HTML,
            Boolean,
            Binary,
            Month,
            Week,
            Decimal,
            Float,
            Geo,
            Custom
        }

        /// <summary>A predefined pattern: its name, expression and type.</summary>
        public class PredefinedPattern
        {
            public PredefinedPattern(string name, string expression, Types type)
            {
                Name = name;
                Expression = expression;
                Type = type;
            }

            public string Name { get; }
            public string Expression { get; }
            public Types Type { get; }
        }

        /// <summary>The patterns a new project profiles with, in the order they are tried.</summary>
        public static IReadOnlyList<PredefinedPattern> PredefinedPatterns { get; } = new[]
        {
            new PredefinedPattern("E-mail address", @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}$", Types.Email),
            new PredefinedPattern("US phone number", @"^(\+?1[ .-]?)?(\(\d{3}\)|\d{3})[ .-]?\d{3}[ .-]?\d{4}$", Types.Phone),
            new PredefinedPattern("International phone number", @"^\+\d{1,3}([ .-]?\d{1,4}){2,5}$", Types.Phone),
            new PredefinedPattern("Date (month/day/year)", @"^(0?[1-9]|1[0-2])[/.-](0?[1-9]|[12]\d|3[01])[/.-](\d{2}|\d{4})$", Types.Date),
            new PredefinedPattern("Date (year-month-day)", @"^\d{4}-(0?[1-9]|1[0-2])-(0?[1-9]|[12]\d|3[01])$", Types.Date),
            new PredefinedPattern("Time", @"^([01]?\d|2[0-3]):[0-5]\d(:[0-5]\d)?(\s?[AaPp][Mm])?$", Types.Time),
            new PredefinedPattern("Credit card number", @"^(\d{4}[ -]?){3}\d{4}$", Types.CreditCard),
            new PredefinedPattern("Web address", @"^(https?://|www\.)[^\s/$.?#][^\s]*$", Types.URL),
            new PredefinedPattern("IP address", @"^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$", Types.IPAddress),
            new PredefinedPattern("Hexadecimal number", @"^(0[xX]|#)[0-9A-Fa-f]+$", Types.Hex),
            new PredefinedPattern("SWIFT/BIC code", @"^[A-Z]{4}[A-Z]{2}[A-Z0-9]{2}([A-Z0-9]{3})?$", Types.SWIFT),
            new PredefinedPattern("MICR line", @"^[:⑆]?\d{9}[:⑆]?\s+\d{4,17}[⑈]?\s+\d{3,6}$", Types.MICR),
            new PredefinedPattern("HTML text", @"^\s*<([A-Za-z][A-Za-z0-9]*)\b[^>]*>.*</\1>\s*$", Types.HTML),
            new PredefinedPattern("True or false", @"^(?i:true|false|yes|no|y|n|t|f)$", Types.Boolean),
            new PredefinedPattern("Binary number", @"^(0b[01]+|[01]{8}( ?[01]{8})*)$", Types.Binary),
            new PredefinedPattern("Month name", @"^(?i:jan(uary)?|feb(ruary)?|mar(ch)?|apr(il)?|may|june?|july?|aug(ust)?|sep(t(ember)?)?|oct(ober)?|nov(ember)?|dec(ember)?)$", Types.Month),
            new PredefinedPattern("Week of a year", @"^\d{4}-?W(0[1-9]|[1-4]\d|5[0-3])$", Types.Week),
            new PredefinedPattern("Decimal number", @"^[+-]?(\d{1,3}(,\d{3})+|\d+)\.\d+$", Types.Decimal),
            new PredefinedPattern("Floating point number", @"^[+-]?(\d+\.?\d*|\.\d+)[eE][+-]?\d+$", Types.Float),
            new PredefinedPattern("Latitude and longitude", @"^[+-]?([1-8]?\d(\.\d+)?|90(\.0+)?),\s*[+-]?(180(\.0+)?|(1[0-7]\d|[1-9]?\d)(\.\d+)?)$", Types.Geo)
        };

        /// <summary>The column type a pattern type stands for; null for Custom.</summary>
        public static ProfTypes? ToProfType(Types type)
        {
            switch (type)
            {
                case Types.Email: return ProfTypes.Email;
                case Types.Phone: return ProfTypes.Phone;
                case Types.Date: return ProfTypes.Date;
                case Types.Time: return ProfTypes.Time;
                case Types.CreditCard: return ProfTypes.CreditCard;
                case Types.URL: return ProfTypes.URL;
                case Types.IPAddress: return ProfTypes.IPAddress;
                case Types.Hex: return ProfTypes.Hex;
                case Types.SWIFT: return ProfTypes.SWIFT;
                case Types.MICR: return ProfTypes.MICR;
                case Types.HTML: return ProfTypes.HTML;
                case Types.Boolean: return ProfTypes.Boolean;
                case Types.Binary: return ProfTypes.Binary;
                case Types.Month: return ProfTypes.Month;
                case Types.Week: return ProfTypes.Week;
                case Types.Decimal: return ProfTypes.Decimal;
                case Types.Float: return ProfTypes.Float;
                case Types.Geo: return ProfTypes.Geo;
                default: return null;
            }
        }
    }
}
