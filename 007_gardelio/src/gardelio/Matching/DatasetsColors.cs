/*
 * Gives each dataset a display color scheme. ResultColors holds a back color, fore color and font
 * style, and can copy them onto a DevExpress AppearanceObject. DatasetsColors fills its list with
 * one scheme per dataset by cycling a fixed palette of ten semi-transparent colors. Its indexer
 * wraps any index around the list, and falls back to an opaque default when the list is empty.
 */
using System.Drawing;
using gardelio.Colors;
using DevExpress.Utils;
using DevExpress.XtraScheduler;
using System.Collections.Generic;
using Point = System.Drawing.Point;

namespace gardelio.Matching
{
    public class ResultColors
    {
        public readonly Color BackColor;

        public readonly Color ForeColor;

        public readonly Color BackColorForProgressBar;

        public readonly FontStyle FontStyle;

        public ResultColors(Color backColor, Color foreColor, FontStyle fontStyle)
        {
            BackColor = backColor;

            ForeColor = foreColor;
            // The progress-bar back color always starts equal to BackColor; nothing here sets it
            // to anything else.
            BackColorForProgressBar = backColor;
            FontStyle = fontStyle;
        }

        public void ApplyToAppearanceObject(AppearanceObject appearanceObject)
        {
            appearanceObject.BackColor = BackColor;
            appearanceObject.ForeColor = ForeColor;
            // Builds a new Font from the current one with only the style replaced, so the family
            // and size carry over.
            appearanceObject.Font = new System.Drawing.Font(appearanceObject.Font, FontStyle);
        }
    }

    public class DatasetsColors
    {
        public ResultColors this[int index]
        {
            get
            {
                ResultColors res;
                // The list is empty when the constructor got a count of zero or less; this check
                // avoids a modulo by zero.
                if (colorsList.Count != 0)
                {
                    // Wraps the index, e.g. with 3 entries index 7 gives 7 % 3 = 1.
                    int i = index % colorsList.Count;
                    res = colorsList[i];
                }
                else
                {
                    // The fallback has no alpha, so it is opaque, unlike the palette entries with
                    // the same RGB.
                    res = new ResultColors(Color.FromArgb(155, 255, 245), Color.Black, FontStyle.Regular);
                }
                return res;
            }
        }

        internal List<ResultColors> colorsList = new List<ResultColors>();

        public DatasetsColors(int datasetCount)
        {
            List<ResultColors> referenceColors = new List<ResultColors>();
            // An alpha of 170 out of 255 makes every palette color partly transparent.
            byte alpha = 170;
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 155, 255, 245), System.Drawing.Color.Black, FontStyle.Regular));
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 153, 255, 193), System.Drawing.Color.Black, FontStyle.Regular));
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 255, 255, 170), System.Drawing.Color.Black, FontStyle.Regular));
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 255, 245, 145), System.Drawing.Color.Black, FontStyle.Regular));
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 255, 208, 158), System.Drawing.Color.Black, FontStyle.Regular));
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 255, 158, 155), System.Drawing.Color.Black, FontStyle.Regular));
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 255, 153, 192), System.Drawing.Color.Black, FontStyle.Regular));
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 250, 170, 255), System.Drawing.Color.Black, FontStyle.Regular));
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 201, 163, 255), System.Drawing.Color.Black, FontStyle.Regular));
            referenceColors.Add(new ResultColors(System.Drawing.Color.FromArgb(alpha, 158, 147, 255), System.Drawing.Color.Black, FontStyle.Regular));

            // With 12 datasets, entries 10 and 11 reuse palette items 0 and 1 as the very same
            // object instances.
            for (var i = 0; i < datasetCount; i++)
            {
                colorsList.Add(referenceColors[i % referenceColors.Count]);
            }
        }

        /// <summary>
        /// Equals datasetCount when that was positive, otherwise zero.
        /// </summary>
        public int Count => colorsList.Count;
    }
}
