/*
 * Maps record counts to marker sizes for map bubbles and builds the matching size legend. A table
 * of six inclusive count ranges, each with a bubble size, is shared by GetSize and
 * GetLegendControl. GetSize picks the size for one count, and GetLegendControl turns every range
 * into a legend entry, so markers and legend use the same steps. Two private methods can rescale
 * that table while keeping its sizes, its first start and its last end.
 */
namespace gardelio.DataProfileGUI.ProfilerMap
{
    using DevExpress.XtraMap;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    internal class LegendHelper
    {
        private const short c_additionalSize = -5;
        /// <summary>
        /// Ranges are contiguous and ascending. The last one is open-ended at int.MaxValue, so any
        /// large count still gets the largest bubble, 30.
        /// </summary>
        private List<BubbleSizeInterval> _legendBubbles = new List<BubbleSizeInterval>{
            new BubbleSizeInterval{Start = 1, End = 10, BubbleSize = 5},
            new BubbleSizeInterval{Start = 11, End = 50, BubbleSize = 10},
            new BubbleSizeInterval{Start = 51, End = 100, BubbleSize = 15},
            new BubbleSizeInterval{Start = 101, End = 500, BubbleSize = 20},
            new BubbleSizeInterval{Start = 501, End = 1000, BubbleSize = 25},
            new BubbleSizeInterval{Start = 1001, End = int.MaxValue, BubbleSize = 30}
        };

        public LegendHelper()
            : this(10, 1000)
        {
        }

        /// <summary>
        /// The body is empty, so both constructors leave the default table in place.
        /// </summary>
        public LegendHelper(int lowerBound, int upperBound)
        {
        }

        private void AdjustBubbleSizes(int upperBound)
        {
            // Each power of ten above a thousand multiplies the bounds by ten. For example,
            // upperBound 100000 gives Log10 of 5, logValue 2 and factor 100, so the 11–50 range
            // becomes 1001–5000.
            var logValue = (int)Math.Floor(Math.Log10(upperBound)) - 3;
            var modBubbles = new List<BubbleSizeInterval>();

            for (int i = 0; i < _legendBubbles.Count; i++)
            {
                int start = _legendBubbles[i].Start;
                int end = _legendBubbles[i].End;

                // The first range still starts at 1 and the last still ends at int.MaxValue, so
                // the table keeps covering every positive count. An upperBound of 1000 gives
                // factor 1 and leaves the table as it was.
                var newStart = i == 0 ? 1 : (int)Math.Pow(10, logValue) * (start - 1) + 1;
                var newEnd = i == _legendBubbles.Count - 1 ? int.MaxValue : (int)Math.Pow(10, logValue) * end;
                modBubbles.Add(new BubbleSizeInterval
                {
                    Start = newStart,
                    End = newEnd,
                    BubbleSize = _legendBubbles[i].BubbleSize
                });
            }

            _legendBubbles = modBubbles;
        }

        private void AdjustBubbleSizes(int lowerBound, int upperBound)
        {
            var modBubbles = new List<BubbleSizeInterval>();
            byte intervalsCount = 6;
            // Integer division splits the span into six equal steps. For 10 and 1000 the step is
            // 165, so the second range starts at 10 + 165 + 1 = 176.
            var multipleValue = (upperBound - lowerBound) / intervalsCount;

            for (int i = 0; i < intervalsCount; i++)
            {
                var newStart = i == 0 ? 1 : lowerBound + i * multipleValue + 1;
                var newEnd = i == intervalsCount - 1 ? int.MaxValue : lowerBound + i * multipleValue + 1;
                // Sizes are taken by position from the current table, which must therefore hold at
                // least six entries.
                modBubbles.Add(new BubbleSizeInterval
                {
                    Start = newStart,
                    End = newEnd,
                    BubbleSize = _legendBubbles[i].BubbleSize
                });
            }

            _legendBubbles = modBubbles;
        }

        public int GetSize(int recordCount)
        {
            // Ranges are searched in order and the first one that contains the count wins. When
            // none matches, for example for a count of 0 or less, FirstOrDefault returns a default
            // struct whose BubbleSize is 0.
            return _legendBubbles.FirstOrDefault(t => t.Start <= recordCount && recordCount <= t.End)
                .BubbleSize;
        }

        public MapLegendBase GetLegendControl()
        {
            var legend = new SizeLegend();
            var legendItems = new List<SizeLegendItem>();

            foreach(var b in _legendBubbles)
            {
                // Each label shows the range's upper bound, except the open-ended last range,
                // which shows ≥ its start. The default table gives 10, 50, 100, 500, 1000 and
                // ≥1001.
                legendItems.Add(new SizeLegendItem
                {
                    Color = Color.Transparent,
                    MarkerSize = b.BubbleSize,
                    Text = b.End == int.MaxValue ? $" ≥{b.Start}" : " " + b.End.ToString()
                });
            }

            legend.CustomItems.AddRange(legendItems);
            legend.DescriptionStyle.Font = new Font("Tahoma", 8.25f);
            // The header text comes from the localizer and is shown in upper case.
            legend.Header = gardelio.Globalization.Localizer.MapControlLegend.Header.ToUpper();
            legend.HeaderStyle.Font = new Font("Tahoma", 8.25f);
            legend.HeaderStyle.TextColor = Color.DarkGray;
            legend.ItemStyle.Font = new Font("Tahoma", 8.25f);
            legend.ItemStyle.TextColor = Color.SteelBlue;
            legend.Type = SizeLegendType.Inline;

            return legend;
        }

        /// <summary>
        /// Start and End are both inclusive, since GetSize compares them with &lt;=.
        /// </summary>
        private struct BubbleSizeInterval
        {
            public int Start;

            public int End;

            public int BubbleSize;
        }
    }
}
