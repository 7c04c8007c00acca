using System.ComponentModel;
using System.Linq;
using gardelio.Data.QualityII;

namespace gardelio.DataProfile
{
    /// <summary>
    /// A regular expression pattern a profile counts matches of; a selected pattern of a type
    /// other than Custom also tells the column type. The properties are the columns the options
    /// dialog shows, in this order.
    /// </summary>
    public class PatternOptionItem
    {
        public PatternOptionItem(bool selected, string expression, string name, RegexTypeGuesser.Types type)
        {
            Selected = selected;
            Pattern = expression;
            Name = name;
            Type = type;
        }

        public bool Selected { get; set; }

        /// <summary>The regular expression.</summary>
        public string Pattern { get; }

        public string Name { get; }

        public RegexTypeGuesser.Types Type { get; }
    }

    /// <summary>The patterns of a project's profiles, in the order they are tried.</summary>
    public class PatternOptionItems
    {
        public BindingList<PatternOptionItem> Items { get; } = new BindingList<PatternOptionItem>();

        public void ClearItems()
        {
            Items.Clear();
        }

        public void AddItem(PatternOptionItem item)
        {
            Items.Add(item);
        }

        public void RemoveItem(PatternOptionItem item)
        {
            Items.Remove(item);
        }

        /// <summary>Adds the predefined patterns, selected, after the ones there are.</summary>
        public void FillInWithPredefinedPatterns()
        {
            foreach (var pattern in RegexTypeGuesser.PredefinedPatterns)
                AddItem(new PatternOptionItem(true, pattern.Expression, pattern.Name, pattern.Type));
        }

        /// <summary>The selected patterns, in order.</summary>
        public PatternOptionItem[] GetSelectedItems()
        {
            return Items.Where(i => i.Selected).ToArray();
        }
    }
}
