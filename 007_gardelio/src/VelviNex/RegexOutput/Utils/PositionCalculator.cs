/*
 * Places grid cells around a centre point, with every cell sized like the first view's item plus a
 * spacing. The constructor reads that size once, and CalcPosition turns column and row indexes
 * into a point.
 */
using System.Collections.Generic;
using System.Windows;
using VelviNex.RegexOutput.WpfControls;

namespace VelviNex.RegexOutput.Utils
{
    public class PositionCalculator
    {
        public double InterLeave { get; set; }
        public double ElementWith { get; private set; }
        public double ElementHeight { get; private set; }
        public double FullElementWith { get { return ElementWith + InterLeave; } }
        public double FullElementHeight { get { return ElementHeight + InterLeave; } }

        public PositionCalculator(List<WorkspaceItemView> viewCollection, double interleave) 
        {
            InterLeave = interleave;

            // With no views the size stays zero, so cells are spaced by InterLeave alone.
            if (viewCollection.Count == 0)
                return;

            // An unset (NaN) width counts as zero so the position arithmetic never yields NaN.
            ElementWith = double.NaN.Equals(viewCollection[0].Item.Width) ? 0 : viewCollection[0].Item.Width;
            ElementHeight = double.NaN.Equals(viewCollection[0].Item.Height) ? 0 : viewCollection[0].Item.Height;
        }

        public Point CalcPosition(Point center, int indexX, int indexY, int xElementCount, int yElementsCount)
        {
            // With xElementCount 4 and indexX 0 the factor is 0 + 1 - 2 = -1, so X = center.X +
            // FullElementWith + InterLeave; each higher index moves one full cell left.
            var elementLocation = new Point
            {
                X = center.X - (FullElementWith) * (indexX + 1 - xElementCount / 2.0) + InterLeave,
                Y = center.Y - (FullElementHeight) * (indexY + 1 - yElementsCount / 2.0) + InterLeave,
            };

            return elementLocation;
        }
    }
}
