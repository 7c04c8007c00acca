// Stand-in for the DevExpress WinForms suite (not served by any registry): the space between a
// report control's edges and its content, in units of 1/dpi inch.
namespace DevExpress.XtraPrinting
{
    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
            Dpi = dpi;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public float Dpi { get; set; }

        /// <summary>One side in hundredths of an inch (no dpi set counts as 100).</summary>
        internal float InHundredths(int value) => Dpi > 0 ? value * 100f / Dpi : value;
    }
}
