/*
 * Holds a plain-text string with a list of colored highlight ranges and renders them as HTML. The
 * string constructor strips markup from its input, keeping only line breaks and decoding entities.
 * Select and SelectAll search that text case-insensitively and record ranges. ToString walks the
 * text character by character, wrapping each range in its start and end tags inside the default
 * template. Ranges stay in the private list until ClearSelection empties it, so render after all
 * Select calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace PatternBuilder.Core.Entities
{
    public class RichTextBoxHtml
    {
        #region Fields

        /// <summary>
        /// Stored exactly as given by the Text setter; only the string constructor passes it
        /// through CleanHtml first.
        /// </summary>
        private string _text;

        /// <summary>
        /// Ranges are kept in insertion order; after any Select, no stored range starts after the
        /// newest one.
        /// </summary>
        private readonly List<Selection> _selections;

        private SelectionParams _defaultSelection;

        #endregion

        #region Constructors

        public RichTextBoxHtml(string text) : this()
        {
            // Example: "<b>Bolt</b> &amp; nut" loses both tags and is decoded to "Bolt & nut".
            this.Text = CleanHtml(text);
        }

        public RichTextBoxHtml()
        {
            this.DefaultSelection = SelectionParams.Default;
            _selections = new List<Selection>();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns an empty string for null or empty input; otherwise returns the trimmed,
        /// entity-decoded text with matched tags removed.
        /// </summary>
        string CleanHtml(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // Rewritten before the scan so that line breaks are in the self-closing form, which
            // the pattern below cannot match because of the slash, so they survive.
            str = str.Replace("<br>", "<br />");

            // 1. Найти все теги, которые отсуствуют в белом списке. Допускается написание тегов не в нижнем, а в верхнем регистре.
            Regex regex = new Regex(@"</?(\w+)\s*(\w+=\w+)?>");
            // The pattern matches only a bare tag name with at most one unquoted name=value pair,
            // so tags with quoted attributes stay in the text. Replace removes every identical
            // occurrence at once, and matching continues over the string as it stood when the scan
            // began.
            for (Match match = regex.Match(str); match.Success; match = match.NextMatch())
            {
                if (match.ToString().CompareTo("<br>") == 0)
                {
                    str = str.Replace(match.ToString(), "<br />");
                    continue;
                }

                if (match.ToString().CompareTo("<br />") == 0)
                {
                    continue;
                }

                // 2. Стираем все теги, которые отсутствуют в белом списке
                str = str.Replace(match.ToString(), string.Empty);
            }

            // 3. Раскодируем Html code обратно в обычный вид
            return HttpUtility.HtmlDecode(str.Trim());
        }
        #endregion

        #region Public methods

        public string Text { get => _text; set => _text = value; }

        private SelectionParams DefaultSelection { get => _defaultSelection; set => _defaultSelection = value; }

        /// <summary>
        /// Searches from the start of Text, so only the first occurrence is recorded.
        /// </summary>
        public void Select(string text, Color foreColor, Color backColor)
        {
            Select(text, 0, foreColor, backColor);
        }

        public void Select(string text, int startIndex, Color foreColor, Color backColor)
        {
            Selection selection = new Selection();

            if (String.IsNullOrEmpty(text))
            {
                return;
            }

            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }

            // A startIndex equal to Text.Length is accepted and simply finds nothing for non-empty
            // text.
            if (startIndex < 0 || startIndex > this.Text.Length)
            {
                return;
            }

            // Uses an ignore-case invariant search; the stored length is the search term's length,
            // not a length read from Text.
            int findIndex = this.Text.IndexOf(text, startIndex, StringComparison.InvariantCultureIgnoreCase);

            if (findIndex < 0)
            {
                return;
            }


            SelectionParams @params = new SelectionParams();
            @params.ForeColor = foreColor;
            @params.BackColor = backColor;

            selection = new Selection();
            selection.Params = @params;
            selection.StartIndex = findIndex;
            selection.Length = text.Length;

            //delete other selections starting from findIndex
            _selections.FindAll(x => x.StartIndex >= findIndex).ForEach(x => _selections.Remove(x));

            // The removal comes first, so a new match at an earlier index discards every range at
            // or after it: ranges at 4 and 9 are both dropped by a new match at 2.
            _selections.Add(selection);
        }


        /// <summary>
        /// Selects every occurrence, including overlapping ones: for Text "aaa" and "aa" it finds
        /// index 0, then restarts at 1 and finds index 1, giving two ranges. Each found index is
        /// higher than the last, so Select's removal never drops ranges added earlier in the same
        /// loop.
        /// </summary>
        public void SelectAll(string text, Color foreColor, Color backColor)
        {
            if (text == string.Empty)
            {
                return;
            }

            int index = 0;
            while (true)
            {
                index = this.Text.IndexOf(text, index, StringComparison.InvariantCultureIgnoreCase);
                if (index < 0)
                {
                    break;
                }

                Select(text, index, foreColor, backColor);
                // Stepping one past the match start, not past its length, is what lets overlapping
                // occurrences be found.
                index++;
            }
        }

        public void ClearSelection()
        {
            _selections.Clear();
        }

        /// <summary>
        /// The output is the default wrapper, then the style strings of the default parameters and
        /// of each selection in list order, then an HTML comment holding the tagged text.
        /// </summary>
        private string ToHtmlSting()
        {
            StringBuilder template = new StringBuilder($"<div style=\"text-align: left;font-size: 10px;font-family: arial, calibri;</ style=\">{{0}}</div>");
            template.AppendLine(this.DefaultSelection.ToStyleString());
            foreach (Selection selection in _selections)
            {
                template.AppendLine(selection.Params.ToStyleString());
            }
            template.AppendLine(String.Format("<!-- Possible placements for test strings:"));
            template.AppendLine(GetUnformatedStringWithTags());
            template.AppendLine("-->");

            template.ToString();
            return template.ToString();
        }

        /// <summary>
        /// The default HtmlTemplate is formatted once with the literal "{0}" so it becomes a format
        /// string again, then it is filled with Text or with the tagged copy.
        /// </summary>
        private string GetUnformatedStringWithTags()
        {
            string template = string.Format(this.DefaultSelection.HtmlTemplate, $"{{0}}");

            if (_selections.Count == 0 || Text == null)
            {
                return string.Format(template, Text);
            }

            StringBuilder formattedString = new StringBuilder();
            // Runs to Text.Length inclusive so that a range ending at the last character still
            // gets its end tag. Example: Text "abc" with one range at 1 of length 1 yields a,
            // start tag, b, end tag, c.
            for (int i = 0; i <= Text.Length; i++)
            {
                List<Selection> startTags = _selections.FindAll(x => (x.StartIndex == i));
                List<Selection> closeTags = _selections.FindAll(x => (x.StartIndex + x.Length) == i);
                // At each index, ends are written before starts, and in reverse list order, so
                // ranges that meet there close before the next one opens.
                for (int j = closeTags.Count; j > 0; j--)
                {
                    formattedString.Append(closeTags[j-1].Params.TagHtmlEnd);
                }

                for (int k = 0; k < startTags.Count; k++)
                {
                    formattedString.Append(startTags[k].Params.TagHtmlStart);
                }

                if (i < Text.Length)
                {
                    formattedString.Append(Text[i]);
                }
            }

            return string.Format(template, formattedString);
        }

        /// <summary>
        /// Renders the HTML form without modifying Text or the selections.
        /// </summary>
        public override string ToString()
        {
            return ToHtmlSting();
        }
        #endregion

        /// <summary>
        /// A range record: a start index into Text, a length, and the colors used to render it.
        /// </summary>
        private sealed class Selection
        {
            private SelectionParams _params;
            private int _startIndex;
            private int _length;

            public SelectionParams Params { get => _params; set => _params = value; }

            public int StartIndex { get => _startIndex; set => _startIndex = value; }

            public int Length { get => _length; set => _length = value; }
        }
    }
}
