// Stand-in for the DevExpress WinForms suite (not served by any registry): the items of a radio
// group: a value and the text shown for it.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public RadioGroupItem(object value, string description, bool enabled, object tag) : this(value, description)
        {
            Enabled = enabled;
            Tag = tag;
        }

        public object Value { get; set; }
        public string Description { get; set; }

        /// <summary>Whether the item can be picked.</summary>
        internal bool Enabled { get; } = true;

        /// <summary>Data the code keeps with the item.</summary>
        public object Tag { get; set; }
    }

    public class RadioGroupItemCollection : ObservableCollection<RadioGroupItem>
    {
        public void AddRange(RadioGroupItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }
}
