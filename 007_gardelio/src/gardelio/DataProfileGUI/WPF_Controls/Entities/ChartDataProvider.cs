/*
 * Builds per-column chart data from a profiler's records. BuildChartData clears both public
 * dictionaries and refills them, keyed by column name. Horizontal charts get type statistics and
 * vertical charts get frequency statistics. IsChartDataReady reports whether a column has loaded
 * data in both dictionaries, and Reset empties them.
 */
using gardelio.DataProfileGUI.WPF_Controls.Entities.StatsUnits;
using gardelio.Profiler;
using gardelio.Profiler.WPF_Controls.Entities.StatsBuilders;
using System.Collections.Generic;

namespace gardelio.DataProfileGUI.WPF_Controls.Entities
{
    public class ChartDataProvider
    {
        public Dictionary<string, HorizontalChartDataUnit> HorizontalChartDataDictionary = new Dictionary<string, HorizontalChartDataUnit>();
        public Dictionary<string, VerticalChartDataUnit> VerticalChartDataDictionary = new Dictionary<string, VerticalChartDataUnit>();
        
        public void BuildChartData(Profiler.Profiler profiler)
        {
            if (profiler == null)
            {
                // A null profiler leaves the existing data in place rather than clearing it.
                return;
            }

            // Clearing first lets BuildChartData run again for a new profile without Add failing
            // on keys from the earlier run.
            HorizontalChartDataDictionary.Clear();
            VerticalChartDataDictionary.Clear();

            PopulateHorizontalChartDataDictionary(profiler);

            PopulateVerticalChartDataDictionary(profiler);
        }

        public bool IsChartDataReady(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return false;
            }
            
            var hasHorizontalData = HorizontalChartDataDictionary.Count > 0 
                && HorizontalChartDataDictionary.TryGetValue(columnName, out var hBarChartDataUnit) 
                && hBarChartDataUnit.IsDataLoaded;

            var hasVerticalData = VerticalChartDataDictionary.Count > 0
                && VerticalChartDataDictionary.TryGetValue(columnName, out var vBarChartDataUnit)
                && vBarChartDataUnit.IsDataLoaded;

            // Both kinds must hold a non-empty Data array, so a column found only in the
            // horizontal dictionary returns false.
            return hasHorizontalData && hasVerticalData;
        }
        
        public void Reset()
        {
            HorizontalChartDataDictionary.Clear();
            VerticalChartDataDictionary.Clear();
        }
        
        private void PopulateHorizontalChartDataDictionary(Profiler.Profiler profiler)
        {
            for (var i = 0; i < profiler.RecordCount; i++)
            {
                var typeStatsUnit = TypeStatsBuilder.Build(profiler[i]);

                // Dictionary.Add throws ArgumentException if two records share a column name. Each
                // horizontal unit wraps exactly one type statistics entry.
                HorizontalChartDataDictionary.Add(profiler[i].ColumnName, new HorizontalChartDataUnit
                {
                    Data = new[] { typeStatsUnit }
                });
            }
        }

        private void PopulateVerticalChartDataDictionary(Profiler.Profiler profiler)
        {
            for (var i = 0; i < profiler.RecordCount; i++)
            {
                VerticalChartDataDictionary.Add(profiler[i].ColumnName,new VerticalChartDataUnit{Data = FrequencyStatsBuilder.Build(profiler[i])});                
            }
        }
    }
}
