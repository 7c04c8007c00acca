using System.Drawing;

namespace PatternBuilder.Core.Entities
{
    /// <summary>
    /// Colours of a highlighted range of RichTextBoxHtml and the HTML that shows them: a span
    /// with a class of its own, and the style line for that class.
    /// </summary>
    public class SelectionParams
    {
        private static int lastClassNumber;

        public SelectionParams()
        {
            ClassName = "selection" + System.Threading.Interlocked.Increment(ref lastClassNumber);
            ForeColor = Color.Black;
            BackColor = Color.Transparent;
            HtmlTemplate = "<span>{0}</span>";
        }

        /// <summary>
        /// The style of unhighlighted text.
        /// </summary>
        public static SelectionParams Default
        {
            get { return new SelectionParams { ClassName = "default" }; }
        }

        public string ClassName { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        /// <summary>
        /// Wraps the whole text; {0} is the text.
        /// </summary>
        public string HtmlTemplate { get; set; }

        public string TagHtmlStart
        {
            get { return "<span class=\"" + ClassName + "\">"; }
        }

        public string TagHtmlEnd
        {
            get { return "</span>"; }
        }

        public string ToStyleString()
        {
            return string.Format("<style>.{0} {{ color: {1}; background-color: {2}; }}</style>",
                ClassName, ToHtml(ForeColor), BackColor.A == 0 ? "transparent" : ToHtml(BackColor));
        }

        private static string ToHtml(Color color)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }
    }
}
