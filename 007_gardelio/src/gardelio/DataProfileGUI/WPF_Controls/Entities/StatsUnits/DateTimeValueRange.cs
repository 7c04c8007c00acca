/*
 * Date range whose text form joins both bounds with " - ", each bound formatted by DateTime's
 * default current-culture format.
 */
using System;
using gardelio.Profiler.WPF_Controls.Entities.StatsUnits;

namespace gardelio.DataProfileGUI.WPF_Controls.Entities.StatsUnits
{
    internal struct DateTimeValueRange
    {
        public DateTime LowerBound { get; set; }
        public DateTime UpperBound { get; set; }

        public override string ToString()
        {
            return $"{LowerBound} - {UpperBound}";
        }
    }
}
