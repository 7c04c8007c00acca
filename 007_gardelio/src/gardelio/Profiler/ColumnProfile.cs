using System;
using System.Collections.Generic;
using gardelio.Data;
using gardelio.DataProfile;

namespace gardelio.Profiler
{
    /// <summary>
    /// The profile of one column: its type, counts, extremes and lengths, the matches of each
    /// pattern and dictionary the profile used, and (after a full profile) the frequency of each
    /// value and, for a column of US states or Canadian provinces, the records of each one. A
    /// value counts as empty when it is null or only white space. Statistics a short profile does
    /// not work out are null (-1 for the unique count).
    /// </summary>
    public class ColumnProfile : IDisposable
    {
        internal ColumnProfile(string columnName, int columnIndex)
        {
            ColumnName = columnName;
            ColumnIndex = columnIndex;
        }

        public string ColumnName { get; }

        /// <summary>The column's index in the profiled table.</summary>
        public int ColumnIndex { get; }

        public ProfiledType Type { get; } = new ProfiledType();

        public int RecordCount { get; internal set; }

        public int EmptyCount { get; internal set; }

        public int NonEmptyCount => RecordCount - EmptyCount;

        /// <summary>How many different non-empty values there are; -1 after a short profile.</summary>
        public int UniqueCount { get; internal set; } = -1;

        /// <summary>How many non-empty values are of the column's type.</summary>
        public int ValidCount { get; internal set; }

        /// <summary>The smallest and largest value: numbers, dates, or else texts in ordinal order.</summary>
        public object Min { get; internal set; }

        public object Max { get; internal set; }

        public int? MinLength { get; internal set; }

        public int? MaxLength { get; internal set; }

        public double? AverageLength { get; internal set; }

        public string MostFrequentValue { get; internal set; }

        /// <summary>The values that matched each pattern of the profile, in the profile's pattern order.</summary>
        public IReadOnlyList<int> PatternMatchCounts { get; internal set; } = new int[0];

        /// <summary>The values found in each dictionary of the profile, in the profile's dictionary order.</summary>
        public IReadOnlyList<int> DictionaryMatchCounts { get; internal set; } = new int[0];

        /// <summary>
        /// Each different non-empty value (column "Value") with its records ("Count") and their share
        /// of all records in percent ("Frequency"), the most frequent first; null after a short profile.
        /// </summary>
        public OnDriveTable Frequencies { get; internal set; }

        /// <summary>
        /// For a column whose values are mostly US states or Canadian provinces (by code or name):
        /// the code of each one found (column "Value") with its records ("Count"), the most frequent
        /// first; otherwise null.
        /// </summary>
        public OnDriveTable RegionCounts { get; internal set; }

        public void Dispose()
        {
            Frequencies?.Dispose();
            Frequencies = null;
            RegionCounts?.Dispose();
            RegionCounts = null;
        }
    }
}
