// Stand-in for the DevExpress WinForms suite (not served by any registry): text drawn on glass
// frames (the stand-in draws no glass, so the text is drawn plainly).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing.Helpers
{
    public static class NativeVista
    {
        /// <summary>True on Windows Vista and later.</summary>
        public static bool IsVista => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;

        /// <summary>Whether glass frames are drawn; the stand-in draws none.</summary>
        public static bool IsCompositionEnabled() => false;

        /// <summary>Draws the text in the bounds; the stand-in draws no glow around it.</summary>
        public static void DrawGlowingText(Graphics graphics, string text, Font font, Rectangle bounds, Color color, TextFormatFlags flags)
        {
            TextRenderer.DrawText(graphics, text, font, bounds, color, flags);
        }
    }
}
