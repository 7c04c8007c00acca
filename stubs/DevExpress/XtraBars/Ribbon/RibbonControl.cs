// Stand-in for the DevExpress WinForms suite (not served by any registry): the ribbon is a strip at
// the top of a form. Its first row is a WinForms ToolStrip with the application menu's drop-down
// button and the quick access toolbar's buttons; under it each visible page is a tab whose
// ToolStrip shows the page's groups one after another.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>The look of the ribbon, kept (the stand-in draws WinForms strips and tabs).</summary>
    public enum RibbonControlStyle { Default, Office2007 }

    /// <summary>Whether page headers are shown, kept (the stand-in shows a tab for each visible page).</summary>
    public enum ShowPageHeadersMode { Default, Show }

    public class RibbonPageGroup
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (var group in groups)
                Add(group);
        }
    }

    public class RibbonPage
    {
        private bool _visible = true;

        public string Name { get; set; }

        /// <summary>The caption of the page's tab.</summary>
        public string Text { get; set; }

        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                Ribbon?.Arrange();
            }
        }

        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();

        internal RibbonControl Ribbon { get; set; }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        private readonly RibbonControl _ribbon;

        internal RibbonPageCollection(RibbonControl ribbon)
        {
            _ribbon = ribbon;
        }

        public void AddRange(RibbonPage[] pages)
        {
            foreach (var page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, RibbonPage item)
        {
            base.InsertItem(index, item);
            item.Ribbon = _ribbon;
            _ribbon.Arrange();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Ribbon = null;
            base.RemoveItem(index);
            _ribbon.Arrange();
        }
    }

    public class RibbonControl : Panel, ISupportInitialize, IDXMenuManager
    {
        private readonly ToolStrip _toolbar;
        private readonly ToolStripDropDownButton _applicationButton;
        private TabControl _pageTabs;
        private int _initializing;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            _applicationButton = new ToolStripDropDownButton { Available = false };
            _toolbar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            _toolbar.Items.Add(_applicationButton);
            Controls.Add(_toolbar);
            Pages = new RibbonPageCollection(this);
            QuickToolbarItemLinks.CollectionChanged += (sender, e) => Arrange();
            Arrange();
        }

        /// <summary>The item that would fold the ribbon, kept (the stand-in's ribbon does not fold).</summary>
        public BarItem ExpandCollapseItem { get; } = new BarButtonItem();

        public BarItemCollection Items { get; } = new BarItemCollection();

        public int MaxItemId { get; set; }

        public RibbonPageCollection Pages { get; }

        /// <summary>The buttons shown beside the application menu's button.</summary>
        public BarItemLinkCollection QuickToolbarItemLinks { get; } = new BarItemLinkCollection();

        public RibbonControlStyle RibbonStyle { get; set; }

        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }

        /// <summary>Whether group captions are drawn, kept (the stand-in draws none).</summary>
        public DefaultBoolean DrawGroupCaptions { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>The menu that the application button drops down (set by the menu's Ribbon).</summary>
        internal ApplicationMenu ApplicationMenu
        {
            set
            {
                _applicationButton.DropDown = value?.Menu;
                _applicationButton.Available = value != null;
                ShowApplicationIcon();
            }
        }

        public void BeginInit()
        {
            _initializing++;
        }

        public void EndInit()
        {
            if (_initializing > 0)
                _initializing--;
            Arrange();
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowApplicationIcon();
        }

        /// <summary>The application button shows the icon of the ribbon's form.</summary>
        private void ShowApplicationIcon()
        {
            var icon = FindForm()?.Icon;
            _applicationButton.Image = icon?.ToBitmap();
        }

        /// <summary>Shows the quick access toolbar and the visible pages again, and fits the height to them.</summary>
        internal void Arrange()
        {
            if (_initializing > 0 || _toolbar == null)
                return;
            QuickToolbarItemLinks.FillInto(_toolbar.Items, LinkKind.Bar, 1);
            _pageTabs?.Dispose();
            _pageTabs = null;
            var visiblePages = Pages.Where(page => page.Visible).ToList();
            if (visiblePages.Count > 0)
            {
                _pageTabs = new TabControl { Dock = DockStyle.Top, Height = 100 };
                foreach (var page in visiblePages)
                {
                    var tab = new TabPage(page.Text ?? page.Name);
                    var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
                    foreach (var group in page.Groups)
                    {
                        if (strip.Items.Count > 0)
                            strip.Items.Add(new ToolStripSeparator());
                        group.ItemLinks.FillInto(strip.Items, LinkKind.Large, strip.Items.Count);
                    }
                    tab.Controls.Add(strip);
                    _pageTabs.TabPages.Add(tab);
                }
                Controls.Add(_pageTabs);
                _pageTabs.BringToFront();
            }
            Height = _toolbar.PreferredSize.Height + (_pageTabs?.Height ?? 0);
        }
    }
}
