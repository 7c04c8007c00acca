using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using gardelio.DataProfile.MapChart;

namespace gardelio.DataProfile
{
    /// <summary>
    /// A list of words a profile looks each value up in (case is ignored), counting the values
    /// found. Selected and Name are the columns the options dialog shows.
    /// </summary>
    public class DictionaryItem
    {
        private readonly Func<IEnumerable<string>> _loadEntries;

        public DictionaryItem(bool selected, string name, Func<IEnumerable<string>> loadEntries)
        {
            Selected = selected;
            Name = name;
            _loadEntries = loadEntries;
        }

        public bool Selected { get; set; }

        public string Name { get; }

        /// <summary>The words, as a set that ignores case.</summary>
        public HashSet<string> LoadEntries()
        {
            return new HashSet<string>(_loadEntries(), StringComparer.OrdinalIgnoreCase);
        }
    }

    /// <summary>The dictionaries of a project's profiles.</summary>
    public class DictionaryItems : BindingList<DictionaryItem>
    {
        /// <summary>Replaces the list by the program's own dictionaries, all selected.</summary>
        public void FillWithDefaultDictionaries()
        {
            Clear();
            Add(new DictionaryItem(true, "US states (codes and names)", () => Regions(new UsProfilerMapHelper())));
            Add(new DictionaryItem(true, "Canadian provinces (codes and names)", () => Regions(new CanadaProfilerMapHelper())));
            Add(new DictionaryItem(true, "Month names", () => CultureInfo.InvariantCulture.DateTimeFormat.MonthNames
                .Concat(CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedMonthNames).Where(n => n.Length > 0)));
            Add(new DictionaryItem(true, "Days of the week", () => CultureInfo.InvariantCulture.DateTimeFormat.DayNames
                .Concat(CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedDayNames)));
        }

        /// <summary>The selected dictionaries, in order.</summary>
        public DictionaryItem[] GetSelectedItems()
        {
            return this.Where(d => d.Selected).ToArray();
        }

        private static IEnumerable<string> Regions(ProfilerMapHelper helper)
        {
            return helper.Regions.SelectMany(r => new[] { r.Code, r.Name });
        }
    }
}
