/*
 * Provides a fixed palette of six pastel System.Drawing colors, built once in the static
 * constructor, and maps a rule index to one of them. A WPF variant copies the same ARGB channels
 * into a System.Windows.Media.Color.
 */
using System.Collections.Generic;
using System.Drawing;

namespace PatternBuilder.Utils
{
    public static class DrawingUtils
    {
        #region Private static variables

        /// <summary>
        /// The keys 0 to 5 have no gaps, which the direct lookup and the modulo in
        /// GetNiceLookingColor rely on.
        /// </summary>
        private static readonly Dictionary<int, Color> m_niceColorsForFindWinForm;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes the color table.
        /// </summary>
        static DrawingUtils()
        {
            m_niceColorsForFindWinForm = new Dictionary<int, Color>();

            m_niceColorsForFindWinForm.Add(0, Color.AliceBlue); // Just for the row indicator
            m_niceColorsForFindWinForm.Add(1, Color.LightYellow);
            m_niceColorsForFindWinForm.Add(2, Color.LightCyan);
            m_niceColorsForFindWinForm.Add(3, Color.PeachPuff);
            m_niceColorsForFindWinForm.Add(4, Color.LavenderBlush);
            m_niceColorsForFindWinForm.Add(5, Color.Lavender);
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Returns nice color representing the rule's index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Color GetNiceLookingColor(int index)
        {
            // Negative indexes get White instead of a palette entry.
            if (index < 0)
            {
                return Color.White;
            }
            else if (index == 0 || index < m_niceColorsForFindWinForm.Count)
            {
                // Indexes 0 to 5 are read directly.
                return m_niceColorsForFindWinForm[index];
            }
            else
            {
                // Larger indexes wrap around the six entries: 6 gives AliceBlue (key 0), 7 gives
                // LightYellow, and 13 gives LightYellow again.
                return m_niceColorsForFindWinForm[index % m_niceColorsForFindWinForm.Count];
            }
        }

        /// <summary>
        /// Returns nice color representing the rule's index in WPF.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static System.Windows.Media.Color GetNiceLookingMediaColor(int index)
        {
            Color c = GetNiceLookingColor(index);
            // Alpha, red, green and blue are copied unchanged, so both color types show the same
            // shade.
            return System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);
        }
        #endregion
    }
}
