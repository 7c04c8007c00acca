// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned tab control
// and its pages are the WinForms ones. The control keeps every page in TabPages, hidden ones too
// (a hidden page is taken out of the WinForms tabs and put back at its place when shown); a page
// that is not enabled cannot be selected. SelectedPageChanging and SelectedPageChanged are raised
// when the WinForms control changes its selected tab from one page to another.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private bool _pageEnabled = true;
        private bool _pageVisible = true;
        private Image _image;

        /// <summary>The tab control that holds the page, shown or hidden.</summary>
        public XtraTabControl TabControl { get; internal set; }

        /// <summary>A page that is not enabled shows its tab but cannot be selected.</summary>
        public bool PageEnabled
        {
            get => _pageEnabled;
            set
            {
                _pageEnabled = value;
                Enabled = value;
                TabControl?.Invalidate();
            }
        }

        /// <summary>A page that is not visible has no tab.</summary>
        public bool PageVisible
        {
            get => _pageVisible;
            set
            {
                if (_pageVisible == value)
                    return;
                _pageVisible = value;
                TabControl?.UpdatePageVisibility(this);
            }
        }

        /// <summary>The picture shown in the page's tab.</summary>
        public Image Image
        {
            get => _image;
            set
            {
                _image = value;
                TabControl?.UpdatePageImage(this);
            }
        }

        /// <summary>The tab's tool tip.</summary>
        public string Tooltip
        {
            get => ToolTipText;
            set => ToolTipText = value;
        }
    }

    /// <summary>The pages of a tab control in their order, hidden ones included.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl _owner;
        private readonly List<XtraTabPage> _pages = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            _owner = owner;
        }

        public int Count => _pages.Count;

        public XtraTabPage this[int index] => _pages[index];

        public XtraTabPage Add(XtraTabPage page)
        {
            Insert(_pages.Count, page);
            return page;
        }

        public XtraTabPage Add(string text)
        {
            return Add(new XtraTabPage { Text = text });
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (var page in pages)
                Add(page);
        }

        public void Insert(int index, XtraTabPage page)
        {
            if (_pages.Contains(page))
                return;
            _pages.Insert(index, page);
            _owner.PageAdded(page);
        }

        public int IndexOf(XtraTabPage page) => page == null ? -1 : _pages.IndexOf(page);

        public void Remove(XtraTabPage page)
        {
            if (_pages.Remove(page))
                _owner.PageRemoved(page);
        }

        public void RemoveAt(int index)
        {
            Remove(_pages[index]);
        }

        public void Clear()
        {
            foreach (var page in _pages.ToList())
                Remove(page);
        }

        /// <summary>Takes in a page that was added to the WinForms tabs directly.</summary>
        internal void Adopt(XtraTabPage page)
        {
            if (!_pages.Contains(page))
                _pages.Add(page);
        }

        internal void Forget(XtraTabPage page)
        {
            _pages.Remove(page);
        }

        public IEnumerator<XtraTabPage> GetEnumerator() => _pages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The look of the tab control's parts, kept.</summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }

    public class TabPageChangedEventArgs : System.EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page)
        {
        }

        /// <summary>Set by a handler to keep the current page.</summary>
        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly ImageList _images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        private readonly Dictionary<Image, int> _imageIndexes = new Dictionary<Image, int>();
        private XtraTabPage _pendingSelection;
        private XtraTabPage _shownPage;
        private bool _changingTabs;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            ShowToolTips = true;
        }

        /// <summary>Every page in its order, hidden ones included.</summary>
        public new XtraTabPageCollection TabPages { get; }

        /// <summary>The control's colours, kept; a set back colour is the control's.</summary>
        public new AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The look of the tabs, kept.</summary>
        public PageAppearance AppearancePage { get; } = new PageAppearance();

        /// <summary>Raised before another page is selected; a handler may cancel it.</summary>
        public event TabPageChangingEventHandler SelectedPageChanging;

        /// <summary>Raised after another page has been selected.</summary>
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set
            {
                if (value != null && !base.TabPages.Contains(value))
                {
                    // Not among the tabs yet (the designer selects before it adds the pages).
                    _pendingSelection = value;
                    return;
                }
                _pendingSelection = null;
                SelectedTab = value;
            }
        }

        /// <summary>The place of the selected page in TabPages; setting it selects the page at that place.</summary>
        public int SelectedTabPageIndex
        {
            get => TabPages.IndexOf(SelectedTabPage);
            set
            {
                if (value >= 0 && value < TabPages.Count)
                    SelectedTabPage = TabPages[value];
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (!Appearance.BackColor.IsEmpty)
                BackColor = Appearance.BackColor;
        }

        internal void PageAdded(XtraTabPage page)
        {
            page.TabControl = this;
            UpdatePageImage(page);
            if (page.PageVisible)
                ShowPage(page);
        }

        /// <summary>
        /// A page that holds the focus gives it to the tab control first: Mono's TabControl would
        /// move it while the page is being taken out, and read a selected tab no longer there.
        /// </summary>
        internal void PageRemoved(XtraTabPage page)
        {
            if (GetContainerControl() is ContainerControl container && container.ActiveControl != null && page.Contains(container.ActiveControl))
                container.ActiveControl = this;
            ChangeTabs(() => base.TabPages.Remove(page));
            page.TabControl = null;
        }

        internal void UpdatePageVisibility(XtraTabPage page)
        {
            if (page.PageVisible)
                ShowPage(page);
            else
                ChangeTabs(() => base.TabPages.Remove(page));
        }

        /// <summary>
        /// Adds or takes away a tab keeping the selected page selected (where it is still shown);
        /// when it is not, the page the WinForms control selects instead is told of as changed.
        /// </summary>
        private void ChangeTabs(System.Action change)
        {
            var selected = SelectedTab;
            _changingTabs = true;
            try
            {
                change();
                if (selected != null && base.TabPages.Contains(selected) && SelectedTab != selected)
                    SelectedTab = selected;
            }
            finally
            {
                _changingTabs = false;
            }
            var prev = _shownPage;
            var page = SelectedTabPage;
            _shownPage = page;
            if (prev != null && page != null && prev != page)
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
        }

        internal void UpdatePageImage(XtraTabPage page)
        {
            if (page.Image == null)
            {
                page.ImageIndex = -1;
                return;
            }
            if (ImageList == null)
                ImageList = _images;
            // ImageList's image collection cannot look an image up (IndexOf throws), so the
            // images added are remembered here.
            if (!_imageIndexes.TryGetValue(page.Image, out var index))
            {
                ImageList.Images.Add(page.Image);
                index = ImageList.Images.Count - 1;
                _imageIndexes[page.Image] = index;
            }
            page.ImageIndex = index;
        }

        /// <summary>Puts a page's tab back after the shown pages that come before it.</summary>
        private void ShowPage(XtraTabPage page)
        {
            if (base.TabPages.Contains(page))
                return;
            var place = 0;
            foreach (var other in TabPages)
            {
                if (other == page)
                    break;
                if (base.TabPages.Contains(other))
                    place++;
            }
            ChangeTabs(() => base.TabPages.Insert(place, page));
            if (_pendingSelection == page)
                SelectedTabPage = page;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage page && page.TabControl != this)
            {
                TabPages.Adopt(page);
                page.TabControl = this;
                UpdatePageImage(page);
            }
            if (_shownPage == null)
                _shownPage = SelectedTabPage;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (!_changingTabs && e.Control is XtraTabPage page && page.TabControl == this)
            {
                TabPages.Forget(page);
                page.TabControl = null;
            }
        }

        /// <summary>A page that is not enabled cannot be selected; SelectedPageChanging may keep the current page.</summary>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (e.Cancel || _changingTabs)
                return;
            var page = e.TabPage as XtraTabPage;
            if (page != null && !page.PageEnabled)
            {
                e.Cancel = true;
                return;
            }
            var prev = _shownPage;
            if (prev == null || prev == page || SelectedPageChanging == null)
                return;
            var args = new TabPageChangingEventArgs(prev, page);
            SelectedPageChanging(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_changingTabs)
                return;
            var prev = _shownPage;
            var page = SelectedTabPage;
            _shownPage = page;
            if (prev != null && page != null && prev != page)
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
        }
    }
}
