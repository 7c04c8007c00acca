namespace PatternBuilder.Core.Configuration
{
    /// <summary>
    /// Names of the library patterns the generator's catalogue takes as its blocks (delimiters,
    /// numbers, text, sizes, units and file types). A block is there only when the library has a
    /// pattern of that name.
    /// </summary>
    public static class RegexpConfiguration
    {
        public static class Delimeter
        {
            public const string Comma = "Comma";
            public const string Dash = "Dash";
            public const string Dot = "Dot";
            public const string Dot_comma = "Dot or comma";
        }

        public static class Number
        {
            public const string Decimal_value = "Decimal value";
            public const string DecimalOrInteger = "Decimal or integer";
            public const string Natural = "Natural number";
            public const string Integer = "Integer";
        }

        /// <summary>
        /// A class cannot have a member of its own name, so the text names are reached through a
        /// field.
        /// </summary>
        public static readonly TextNames Text = new TextNames();

        public sealed class TextNames
        {
            public string Text
            {
                get { return "Text"; }
            }
        }

        public static class Size
        {
            public const string minSize = "Minimum size";
            public const string maxSize = "Maximum size";
            public const string size = "Size";
        }

        public static class Unit
        {
            public const string cubicmeter = "cubic meter";
            public const string foot = "foot";
            public const string gram = "gram";
            public const string inche = "inch";
            public const string kg = "kg";
            public const string kilometer = "kilometer";
            public const string km = "km";
            public const string liter = "liter";
            public const string m = "m";
            public const string meter = "meter";
            public const string mile = "mile";
            public const string ml = "ml";
            public const string mm = "mm";
            public const string ounce = "ounce";
            public const string pm = "pm";
        }

        public static class FileTypeDelimeter
        {
            public const string dot = "File type dot";
            public const string point = "File type point";
        }

        public static class BasicFileType
        {
            public const string avi = "avi";
            public const string bmp = "bmp";
            public const string csv = "csv";
            public const string doc = "doc";
            public const string docx = "docx";
            public const string gif = "gif";
            public const string jpeg = "jpeg";
            public const string mp3 = "mp3";
            public const string mp4 = "mp4";
            public const string pdf = "pdf";
            public const string png = "png";
            public const string ppt = "ppt";
            public const string pptx = "pptx";
            public const string rtf = "rtf";
            public const string wav = "wav";
            public const string wmv = "wmv";
            public const string xls = "xls";
            public const string xlsx = "xlsx";
            public const string zip = "zip";
        }
    }
}
