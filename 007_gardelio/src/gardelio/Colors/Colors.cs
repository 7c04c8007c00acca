using System;
using System.Drawing;

namespace gardelio.Colors
{
    /// <summary>Colours told apart by their hue, and small changes of a colour.</summary>
    public static class Colors
    {
        /// <summary>count colours with hues spread evenly round the colour wheel (red first), of the given saturation and value (0 to 1).</summary>
        public static Color[] GetEquidistantColors(int count, double saturation, double value)
        {
            var colors = new Color[Math.Max(0, count)];
            for (var i = 0; i < colors.Length; i++)
                colors[i] = FromHsv(360.0 * i / colors.Length, saturation, value);
            return colors;
        }

        /// <summary>As GetEquidistantColors; [i, 0] is the colour and [i, 1] a paler one of the same hue.</summary>
        public static Color[,] GetEquidistantColorPairs(int count, double saturation, double value)
        {
            var colors = new Color[Math.Max(0, count), 2];
            for (var i = 0; i < colors.GetLength(0); i++)
            {
                var hue = 360.0 * i / colors.GetLength(0);
                colors[i, 0] = FromHsv(hue, saturation, value);
                colors[i, 1] = FromHsv(hue, saturation / 2, value);
            }
            return colors;
        }

        /// <summary>The colour with each of red, green and blue turned round (255 less it); the alpha stays.</summary>
        public static Color InvertColor(this Color color)
        {
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        /// <summary>The colour with its hue turned by the given degrees; saturation, brightness and alpha stay.</summary>
        public static Color RotateColor(this Color color, double degrees)
        {
            var max = Math.Max(color.R, Math.Max(color.G, color.B)) / 255.0;
            var min = Math.Min(color.R, Math.Min(color.G, color.B)) / 255.0;
            var saturation = max == 0 ? 0 : (max - min) / max;
            var hue = (color.GetHue() + degrees) % 360;
            return Color.FromArgb(color.A, FromHsv(hue < 0 ? hue + 360 : hue, saturation, max));
        }

        private static Color FromHsv(double hue, double saturation, double value)
        {
            var sector = hue / 60;
            var i = (int)Math.Floor(sector) % 6;
            var f = sector - Math.Floor(sector);
            double p = value * (1 - saturation), q = value * (1 - f * saturation), t = value * (1 - (1 - f) * saturation);
            double r, g, b;
            switch (i)
            {
                case 0: r = value; g = t; b = p; break;
                case 1: r = q; g = value; b = p; break;
                case 2: r = p; g = value; b = t; break;
                case 3: r = p; g = q; b = value; break;
                case 4: r = t; g = p; b = value; break;
                default: r = value; g = p; b = q; break;
            }
            return Color.FromArgb((int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
        }
    }
}
