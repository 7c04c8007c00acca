/*
 * Maps an integer index to one of six fixed pastel colours, wrapping around when the index runs
 * past the table, and can convert the result to a WPF media colour.
 */
using System.Collections.Generic;
using System.Drawing;

namespace VelviNex.RegexOutput.Utils
{
    public static class DrawingUtils
    {
        private static readonly Dictionary<int, Color> NiceLookingColors;

        static DrawingUtils()
        {
            NiceLookingColors = new Dictionary<int, Color>();

            NiceLookingColors.Add(0, Color.AliceBlue);
            NiceLookingColors.Add(1, Color.LightYellow);
            NiceLookingColors.Add(2, Color.LightCyan);
            NiceLookingColors.Add(3, Color.PeachPuff);
            NiceLookingColors.Add(4, Color.LavenderBlush);
            NiceLookingColors.Add(5, Color.Lavender);
        }

        public static Color GetNiceLookingColor(int index)
        {
            // Negative indexes get white, because the modulo below would stay negative and match
            // no key.
            if (index < 0)
                return Color.White;
            // Indexes of six or more wrap with modulo, for example 8 % 6 = 2 gives LightCyan.
            return index == 0 || index < NiceLookingColors.Count ? NiceLookingColors[index] : NiceLookingColors[index%NiceLookingColors.Count];
        }

        /// <summary>
        /// Extension on int that copies alpha and RGB channels from the System.Drawing colour.
        /// </summary>
        public static System.Windows.Media.Color GetNiceLookingMediaColor(this int index)
        {
            var color = GetNiceLookingColor(index);
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
