// Stand-in for the DevExpress WinForms suite (not served by any registry): the links of a bar, menu
// or ribbon group to its items, in order, each maybe starting a group (a separator before it) and
// maybe with its own paint style.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>Which of a link's own settings replace its item's: PaintStyle its paint style.</summary>
    [Flags]
    public enum BarLinkUserDefines { None = 0, PaintStyle = 1 }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
            : this(item, false)
        {
            UserDefines = userDefines;
            PaintStyle = paintStyle;
        }

        /// <summary>
        /// A link with its own settings: the stand-in takes beginGroup, and the paint style when
        /// userDefines names it; the link's caption, width and other settings are not used.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed,
            bool visible, int width, string keyTip, BarItemPaintStyle paintStyle)
            : this(item, beginGroup)
        {
            UserDefines = userDefines;
            PaintStyle = paintStyle;
        }

        internal BarItem Item { get; }

        /// <summary>A separator is shown before the link.</summary>
        internal bool BeginGroup { get; }

        internal BarLinkUserDefines UserDefines { get; }

        internal BarItemPaintStyle PaintStyle { get; }
    }

    /// <summary>The links of a bar, menu, sub-menu, ribbon group or status bar; a change shows at once.</summary>
    public class BarItemLinkCollection : ObservableCollection<LinkPersistInfo>
    {
        public void Add(BarItem item)
        {
            Add(new LinkPersistInfo(item));
        }

        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (var link in links)
                Add(link);
        }

        /// <summary>
        /// Replaces the ToolStrip items from position first on with one for each link (and a
        /// separator before each group).
        /// </summary>
        internal void FillInto(ToolStripItemCollection items, LinkKind kind, int first = 0)
        {
            for (var i = items.Count - 1; i >= first; i--)
                items[i].Dispose();
            var large = new List<ToolStripItem>();
            foreach (var link in this)
            {
                if (link.Item == null)
                    continue;
                if (link.BeginGroup && items.Count > first)
                    items.Add(new ToolStripSeparator());
                var linkKind = link.Item is BarLargeButtonItem && kind == LinkKind.Bar ? LinkKind.Large : kind;
                var item = link.Item.CreateLink(link, linkKind);
                items.Add(item);
                if (linkKind == LinkKind.Large)
                    large.Add(item);
            }
            FitToLargeLinks(large);
        }

        /// <summary>A strip with large links is as high as the highest of them.</summary>
        private static void FitToLargeLinks(List<ToolStripItem> large)
        {
            var strip = large.Count > 0 ? large[0].Owner : null;
            if (strip == null)
                return;
            strip.AutoSize = false;
            strip.Height = large.Max(item => item.Height + item.Margin.Vertical) + strip.Padding.Vertical;
        }
    }
}
