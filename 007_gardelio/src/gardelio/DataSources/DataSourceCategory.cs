using System.Collections.Generic;
using System.Drawing;
using gardelio.Data;

namespace gardelio.DataSources
{
    /// <summary>A group of data source kinds offered together (files, databases, ...).</summary>
    public class DataSourceCategory
    {
        public DataSourceCategory(string name, string description, int order, Image icon)
        {
            Name = name;
            Description = description;
            Order = order;
            Icon = icon;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public int Order { get; private set; }

        public Image Icon { get; private set; }

        /// <summary>The kinds of the category, by their order.</summary>
        public List<DataSourceItem> Items { get; } = new List<DataSourceItem>();

        public void AddItem(string caption, int order, SourceDb type, Image icon, Image largeIcon)
        {
            var index = Items.FindIndex(item => item.Order > order);
            var newItem = new DataSourceItem(caption, order, type, icon, largeIcon);
            if (index < 0)
                Items.Add(newItem);
            else
                Items.Insert(index, newItem);
        }
    }

    /// <summary>A kind of data source as the user picks it: its caption and icons.</summary>
    public class DataSourceItem
    {
        public DataSourceItem(string caption, int order, SourceDb type, Image icon, Image largeIcon)
        {
            Caption = caption;
            Order = order;
            Type = type;
            Icon = icon;
            LargeIcon = largeIcon;
        }

        public string Caption { get; private set; }

        public int Order { get; private set; }

        public SourceDb Type { get; private set; }

        public Image Icon { get; private set; }

        public Image LargeIcon { get; private set; }
    }

    /// <summary>The kind of data source the user wants to add.</summary>
    public class AddSourceEventArgs : System.EventArgs
    {
        public AddSourceEventArgs(SourceDb sourceType)
        {
            SourceType = sourceType;
        }

        public SourceDb SourceType { get; private set; }
    }
}
