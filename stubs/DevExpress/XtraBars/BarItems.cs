// Stand-in for the DevExpress WinForms suite (not served by any registry): the kinds of bar items.
// A button is a ToolStrip button (a menu item in menus), a large button shows its large image, a
// static item is a label, a sub-item and a list item drop down their links or strings, and an edit
// item is a text box whose text is the item's value.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarItem
    {
        public BarButtonItem()
        {
        }

        /// <summary>An item of the manager with the caption.</summary>
        public BarButtonItem(BarManager manager, string caption)
        {
            manager?.Items.Add(this);
            Caption = caption;
        }
    }

    public class BarLargeButtonItem : BarButtonItem
    {
        private BarItemCaptionAlignment _captionAlignment;
        private Size _minSize;

        public BarItemCaptionAlignment CaptionAlignment
        {
            get => _captionAlignment;
            set { _captionAlignment = value; UpdateLinks(); }
        }

        /// <summary>The least size of the button on a bar.</summary>
        public Size MinSize
        {
            get => _minSize;
            set { _minSize = value; UpdateLinks(); }
        }

        internal override bool CaptionUnderImage => _captionAlignment == BarItemCaptionAlignment.Bottom;

        internal override Size MinLinkSize => _minSize;
    }

    /// <summary>Several buttons shown as one group (the stand-in shows the group's own button).</summary>
    public class BarButtonGroup : BarItem
    {
    }

    /// <summary>Shows its caption as a label.</summary>
    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem CreateToolStripItem(LinkKind kind) => new ToolStripLabel();
    }

    /// <summary>Drops down its own links, as a menu.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo.CollectionChanged += (sender, e) =>
            {
                foreach (var item in LinkItems.OfType<ToolStripDropDownItem>().ToArray())
                    LinksPersistInfo.FillInto(item.DropDownItems, LinkKind.Menu);
            };
        }

        public BarItemLinkCollection LinksPersistInfo { get; } = new BarItemLinkCollection();

        public void AddItem(BarItem item)
        {
            LinksPersistInfo.Add(item);
        }

        public void ClearLinks()
        {
            LinksPersistInfo.Clear();
        }

        internal override ToolStripItem CreateToolStripItem(LinkKind kind)
        {
            var item = kind == LinkKind.Menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            LinksPersistInfo.FillInto(item.DropDownItems, LinkKind.Menu);
            return item;
        }

        /// <summary>A click opens the drop-down; only its links raise ItemClick.</summary>
        internal override void OnLinkClick(ToolStripItem item)
        {
        }
    }

    /// <summary>Drops down its strings; choosing one sets ItemIndex to its position and raises ItemClick.</summary>
    public class BarListItem : BarItem
    {
        public BarListItem()
        {
            Strings.CollectionChanged += (sender, e) =>
            {
                foreach (var item in LinkItems.OfType<ToolStripDropDownItem>().ToArray())
                    FillStrings(item);
            };
        }

        public ObservableCollection<string> Strings { get; } = new ObservableCollection<string>();

        /// <summary>The position of the string last chosen, or -1.</summary>
        public int ItemIndex { get; set; } = -1;

        internal override ToolStripItem CreateToolStripItem(LinkKind kind)
        {
            var item = kind == LinkKind.Menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            FillStrings(item);
            return item;
        }

        private void FillStrings(ToolStripDropDownItem item)
        {
            for (var i = item.DropDownItems.Count - 1; i >= 0; i--)
                item.DropDownItems[i].Dispose();
            for (var i = 0; i < Strings.Count; i++)
            {
                var index = i;
                item.DropDownItems.Add(Strings[i], null, (sender, e) =>
                {
                    ItemIndex = index;
                    RaiseItemClick();
                });
            }
        }

        /// <summary>A click opens the drop-down; only choosing a string raises ItemClick.</summary>
        internal override void OnLinkClick(ToolStripItem item)
        {
        }
    }

    /// <summary>A text box on the bar; its text is EditValue, and EditValueChanged is raised when either changes.</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;
        private bool _showingValue;

        /// <summary>The editor the item shows (the stand-in shows a text box, read-only when the editor is).</summary>
        public RepositoryItem Edit { get; set; }

        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                UpdateLinks();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        internal override ToolStripItem CreateToolStripItem(LinkKind kind)
        {
            var box = new ToolStripTextBox();
            // Mono sizes a text box on a strip to no width unless it has a least width.
            box.TextBox.MinimumSize = new Size(100, 0);
            box.TextChanged += (sender, e) =>
            {
                if (!_showingValue)
                    EditValue = box.Text;
            };
            return box;
        }

        /// <summary>A click only puts the caret in the text box.</summary>
        internal override void OnLinkClick(ToolStripItem item)
        {
        }

        internal override void ApplyTo(ToolStripItem item, LinkPersistInfo link, LinkKind kind)
        {
            var box = (ToolStripTextBox)item;
            box.Enabled = Enabled;
            box.Available = Visibility != BarItemVisibility.Never;
            box.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            box.ReadOnly = Edit != null && Edit.ReadOnly;
            var text = Convert.ToString(_editValue) ?? "";
            if (box.Text == text)
                return;
            _showingValue = true;
            try
            {
                box.Text = text;
            }
            finally
            {
                _showingValue = false;
            }
        }
    }
}
