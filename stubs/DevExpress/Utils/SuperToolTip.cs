// Stand-in for the DevExpress WinForms suite (not served by any registry): a tooltip made of items,
// shown by the stand-in as the items' texts one under the other.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.Utils
{
    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItemCollection : Collection<ToolTipItem>
    {
    }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>The items' texts, one a line.</summary>
        internal string ToText() => string.Join(Environment.NewLine, Items.Select(item => item.Text));
    }
}
