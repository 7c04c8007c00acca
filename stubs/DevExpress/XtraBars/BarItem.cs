// Stand-in for the DevExpress WinForms suite (not served by any registry): a command of a toolbar,
// menu, ribbon or status bar. Each place that links the item shows it as a WinForms ToolStrip item
// (a button on a bar, a menu item in a menu); changing the item changes all of them, and clicking
// one raises the item's ItemClick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    /// <summary>Standard shows a bar button's image alone when it has one; CaptionGlyph shows the caption beside it.</summary>
    public enum BarItemPaintStyle { Standard, CaptionGlyph }

    /// <summary>Never hides every link of the item.</summary>
    public enum BarItemVisibility { Always, Never }

    /// <summary>Right puts the item at the right end of its bar.</summary>
    public enum BarItemLinkAlignment { Default, Right }

    /// <summary>Bottom shows the caption under the image.</summary>
    public enum BarItemCaptionAlignment { Default, Bottom }

    public class ItemClickEventArgs : EventArgs
    {
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Where a link shows its item: on a bar, in a menu, or as a large button (its large image at its own size).</summary>
    internal enum LinkKind { Bar, Menu, Large }

    public class BarItemImageUri
    {
        /// <summary>The name of a built-in image, kept (the stand-in shows the item's own images).</summary>
        public string Uri { get; set; }
    }

    public class BarItemImageOptions
    {
        private readonly BarItem _owner;
        private Image _image;
        private Image _largeImage;
        private Image _disabledImage;

        internal BarItemImageOptions(BarItem owner)
        {
            _owner = owner;
        }

        public Image Image
        {
            get => _image;
            set { _image = value; _owner.UpdateLinks(); }
        }

        public Image LargeImage
        {
            get => _largeImage;
            set { _largeImage = value; _owner.UpdateLinks(); }
        }

        /// <summary>Shown instead of the image while the item is disabled.</summary>
        public Image DisabledImage
        {
            get => _disabledImage;
            set { _disabledImage = value; _owner.UpdateLinks(); }
        }

        public BarItemImageUri ImageUri { get; } = new BarItemImageUri();
    }

    public class BarItemAppearances
    {
        /// <summary>Font and fore colour of the item's links (the colour when Options.UseForeColor).</summary>
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class BarItem
    {
        private readonly List<(ToolStripItem Item, LinkPersistInfo Link, LinkKind Kind)> _links = new List<(ToolStripItem, LinkPersistInfo, LinkKind)>();
        private string _caption;
        private bool _enabled = true;
        private BarItemVisibility _visibility;
        private BarItemPaintStyle _paintStyle;
        private BarItemLinkAlignment _alignment;
        private SuperToolTip _superTip;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions(this);
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Caption
        {
            get => _caption;
            set { _caption = value; UpdateLinks(); }
        }

        public bool Enabled
        {
            get => _enabled;
            set { _enabled = value; UpdateLinks(); }
        }

        public BarItemVisibility Visibility
        {
            get => _visibility;
            set { _visibility = value; UpdateLinks(); }
        }

        public BarItemPaintStyle PaintStyle
        {
            get => _paintStyle;
            set { _paintStyle = value; UpdateLinks(); }
        }

        public BarItemLinkAlignment Alignment
        {
            get => _alignment;
            set { _alignment = value; UpdateLinks(); }
        }

        /// <summary>The border drawn around the item, kept (the stand-in draws ToolStrip's own).</summary>
        public BorderStyles Border { get; set; }

        /// <summary>The tooltip: its items' texts are shown when the pointer rests on a link.</summary>
        public SuperToolTip SuperTip
        {
            get => _superTip;
            set { _superTip = value; UpdateLinks(); }
        }

        public BarItemImageOptions ImageOptions { get; }

        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemDoubleClick;

        /// <summary>Raises ItemClick, as a click on one of the item's links does.</summary>
        internal void RaiseItemClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs());
        }

        /// <summary>Makes the ToolStrip item that shows this item at one place; it follows the item until it is disposed.</summary>
        internal ToolStripItem CreateLink(LinkPersistInfo link, LinkKind kind)
        {
            var item = CreateToolStripItem(kind);
            item.Click += (sender, e) => OnLinkClick(item);
            item.DoubleClickEnabled = true;
            item.DoubleClick += (sender, e) => ItemDoubleClick?.Invoke(this, new ItemClickEventArgs());
            item.MouseEnter += (sender, e) => item.ToolTipText = _superTip != null ? _superTip.ToText() : _caption;
            var entry = (item, link, kind);
            _links.Add(entry);
            item.Disposed += (sender, e) => _links.Remove(entry);
            ApplyTo(item, link, kind);
            return item;
        }

        /// <summary>The ToolStrip item of a link: a button on a bar, a menu item in a menu.</summary>
        internal virtual ToolStripItem CreateToolStripItem(LinkKind kind) =>
            kind == LinkKind.Menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();

        /// <summary>A click on a link raises ItemClick.</summary>
        internal virtual void OnLinkClick(ToolStripItem item)
        {
            RaiseItemClick();
        }

        /// <summary>Shows the item's current state on all its links.</summary>
        internal void UpdateLinks()
        {
            foreach (var (item, link, kind) in _links.ToArray())
                ApplyTo(item, link, kind);
        }

        internal IEnumerable<ToolStripItem> LinkItems
        {
            get
            {
                foreach (var entry in _links)
                    yield return entry.Item;
            }
        }

        /// <summary>Shows the item's caption, state, image and font on one ToolStrip item.</summary>
        internal virtual void ApplyTo(ToolStripItem item, LinkPersistInfo link, LinkKind kind)
        {
            item.Text = _caption;
            item.Enabled = _enabled;
            item.Available = _visibility != BarItemVisibility.Never;
            item.Alignment = _alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            var image = kind == LinkKind.Large ? ImageOptions.LargeImage ?? ImageOptions.Image : ImageOptions.Image ?? ImageOptions.LargeImage;
            if (!_enabled && ImageOptions.DisabledImage != null)
                image = ImageOptions.DisabledImage;
            item.Image = image;
            var paintStyle = link != null && (link.UserDefines & BarLinkUserDefines.PaintStyle) != 0 ? link.PaintStyle : _paintStyle;
            if (kind == LinkKind.Bar && paintStyle == BarItemPaintStyle.Standard && image != null)
                item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            else
                item.DisplayStyle = image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            var appearance = ItemAppearance.Normal;
            if (appearance.IsFontSet)
                item.Font = appearance.GetFont(item.Font);
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty)
                item.ForeColor = appearance.ForeColor;
            if (kind == LinkKind.Large)
                SizeLargeLink(item);
        }

        /// <summary>Whether a large link shows its caption under the image (else beside it).</summary>
        internal virtual bool CaptionUnderImage => true;

        /// <summary>The least size of a large link.</summary>
        internal virtual Size MinLinkSize => Size.Empty;

        /// <summary>Sizes a large link to its image at its own size and its caption.</summary>
        private void SizeLargeLink(ToolStripItem item)
        {
            item.ImageScaling = ToolStripItemImageScaling.None;
            item.TextImageRelation = CaptionUnderImage ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            var text = string.IsNullOrEmpty(item.Text) ? Size.Empty : TextRenderer.MeasureText(item.Text, item.Font);
            var image = item.Image?.Size ?? Size.Empty;
            var size = CaptionUnderImage
                ? new Size(Math.Max(text.Width, image.Width), text.Height + image.Height)
                : new Size(text.Width + image.Width, Math.Max(text.Height, image.Height));
            item.AutoSize = false;
            item.Size = new Size(Math.Max(size.Width + 12, MinLinkSize.Width), Math.Max(size.Height + 8, MinLinkSize.Height));
        }
    }
}
