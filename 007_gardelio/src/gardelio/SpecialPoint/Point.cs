using System;
using System.Runtime.InteropServices;

namespace gardelio.SpecialPoint
{
    /// <summary>A point in screen coordinates as user32 takes it (POINT).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>The point a message's LParam packs: x in the low word, y in the high word.</summary>
        public Point(IntPtr lParam)
        {
            X = (short)(lParam.ToInt64() & 0xFFFF);
            Y = (short)((lParam.ToInt64() >> 16) & 0xFFFF);
        }

        /// <summary>The point packed as a mouse message's LParam.</summary>
        public IntPtr GetLParam()
        {
            return new IntPtr((Y << 16) | (X & 0xFFFF));
        }
    }
}
