// Stand-in for the DevExpress WinForms suite (not served by any registry): a tooltip made of items,
// shown by the stand-in as the items' texts one under the other (a tool tip controller shows the
// title item as the tool tip's title, a separator as a blank line).
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.Utils
{
    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    /// <summary>The line on top of a super tool tip.</summary>
    public class ToolTipTitleItem : ToolTipItem
    {
    }

    /// <summary>A line between parts of a super tool tip.</summary>
    public class ToolTipSeparatorItem : ToolTipItem
    {
    }

    public class ToolTipItemCollection : Collection<ToolTipItem>
    {
        public ToolTipItem Add(string text)
        {
            var item = new ToolTipItem { Text = text };
            Add(item);
            return item;
        }

        public ToolTipTitleItem AddTitle(string text)
        {
            var item = new ToolTipTitleItem { Text = text };
            Add(item);
            return item;
        }

        public ToolTipSeparatorItem AddSeparator()
        {
            var item = new ToolTipSeparatorItem();
            Add(item);
            return item;
        }
    }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>The items' texts, one a line.</summary>
        internal string ToText() => string.Join(Environment.NewLine, Items.Select(item => item.Text));

        /// <summary>The title item's text as the title; the other items' text, a separator as a blank line.</summary>
        internal string GetText(out string title)
        {
            title = Items.OfType<ToolTipTitleItem>().FirstOrDefault()?.Text ?? "";
            return string.Join(Environment.NewLine,
                Items.Where(item => !(item is ToolTipTitleItem)).Select(item => item is ToolTipSeparatorItem ? "" : item.Text ?? "")).Trim();
        }
    }
}
