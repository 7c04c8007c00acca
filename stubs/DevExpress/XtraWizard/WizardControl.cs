// Stand-in for the DevExpress WinForms suite (not served by any registry): the wizard control
// shows one of its pages at a time under a header with the page's title, and Back, Next (Finish
// on the last page) and Cancel buttons below it. Back and Next move between the pages in the
// order of Pages, raising SelectedPageChanging (which may cancel the move) and
// SelectedPageChanged; Finish and Cancel close the form the wizard is on. The layout comes from
// the view info's model and the header from the painter, so a derived wizard can change either.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }

    /// <summary>Whether a page change goes on to a later page or back to an earlier one.</summary>
    public enum Direction { Forward, Backward }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    public class WizardPageChangingEventArgs : WizardPageChangedEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) : base(prevPage, page, direction)
        {
        }

        /// <summary>Set by a handler to stay on the current page.</summary>
        public bool Cancel { get; set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    /// <summary>The command buttons, after they have been laid out; a handler may move or hide them.</summary>
    public class CustomizeCommandButtonsEventArgs : EventArgs
    {
        public CustomizeCommandButtonsEventArgs(ButtonInfo prevButton, ButtonInfo nextButton, ButtonInfo cancelButton, ButtonInfo finishButton)
        {
            PrevButton = prevButton;
            NextButton = nextButton;
            CancelButton = cancelButton;
            FinishButton = finishButton;
        }

        public ButtonInfo PrevButton { get; }
        public ButtonInfo NextButton { get; }
        public ButtonInfo CancelButton { get; }
        public ButtonInfo FinishButton { get; }
    }

    public delegate void WizardCustomizeCommandButtonsEventHandler(object sender, CustomizeCommandButtonsEventArgs e);

    /// <summary>A command button of a wizard.</summary>
    public class WizardButton : Button
    {
    }

    /// <summary>A command button's place and state.</summary>
    public class ButtonInfo
    {
        private readonly WizardButton button;
        private bool _visible = true;
        private bool _needed = true;

        internal ButtonInfo(WizardButton button)
        {
            this.button = button;
        }

        public WizardButton Button => button;

        public Point Location
        {
            get => button.Location;
            set => button.Location = value;
        }

        public Size Size
        {
            get => button.Size;
            set => button.Size = value;
        }

        /// <summary>Whether the button may be shown; it is shown where the page also needs it.</summary>
        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                button.Visible = _visible && _needed;
            }
        }

        /// <summary>Whether the selected page needs the button (Back after the first page, Next or Finish by place).</summary>
        internal bool Needed
        {
            set
            {
                _needed = value;
                button.Visible = _visible && _needed;
            }
        }

        public bool Enabled
        {
            get => button.Enabled;
            set => button.Enabled = value;
        }
    }

    /// <summary>A wizard's pages in their order.</summary>
    public class WizardPageCollection : IEnumerable<BaseWizardPage>
    {
        private readonly WizardControl _owner;
        private readonly List<BaseWizardPage> _pages = new List<BaseWizardPage>();

        internal WizardPageCollection(WizardControl owner)
        {
            _owner = owner;
        }

        public int Count => _pages.Count;

        public BaseWizardPage this[int index] => _pages[index];

        public int IndexOf(BaseWizardPage page) => _pages.IndexOf(page);

        public void Add(BaseWizardPage page)
        {
            if (_pages.Contains(page))
                return;
            _pages.Add(page);
            _owner.PageAdded(page);
        }

        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (var page in pages)
                Add(page);
        }

        public void Remove(BaseWizardPage page)
        {
            if (_pages.Remove(page))
                _owner.PageRemoved(page);
        }

        public IEnumerator<BaseWizardPage> GetEnumerator() => _pages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private readonly WizardButton _prevButton = new WizardButton { Text = "< Back" };
        private readonly WizardButton _nextButton = new WizardButton { Text = "Next >" };
        private readonly WizardButton _finishButton = new WizardButton { Text = "Finish" };
        private readonly WizardButton _cancelButton = new WizardButton { Text = "Cancel" };
        private BaseWizardPage _selectedPage;
        private WizardViewInfo _viewInfo;
        private WizardPainter _painter;
        private WizardStyle _wizardStyle;
        private string _nextText = "Next >";
        private bool _initializing;
        private bool _laying;

        public WizardControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Dock = DockStyle.Fill;
            Pages = new WizardPageCollection(this);
            foreach (var button in new[] { _prevButton, _nextButton, _finishButton, _cancelButton })
            {
                button.Size = new Size(75, 23);
                Controls.Add(button);
            }
            _prevButton.Click += (s, e) => OnPrevButtonClick(s, e);
            _nextButton.Click += (s, e) => OnNextButtonClick(s, e);
            _finishButton.Click += (s, e) => OnFinishButtonClick(s, e);
            _cancelButton.Click += (s, e) => OnCancelButtonClick(s, e);
        }

        public WizardPageCollection Pages { get; }

        /// <summary>Raised before another page is shown; a handler may cancel the move.</summary>
        public event WizardPageChangingEventHandler SelectedPageChanging;

        /// <summary>Raised after another page has been shown.</summary>
        public event WizardPageChangedEventHandler SelectedPageChanged;

        /// <summary>Raised each time the command buttons have been laid out.</summary>
        public event WizardCustomizeCommandButtonsEventHandler CustomizeCommandButtons;

        /// <summary>The picture beside the welcome and completion pages.</summary>
        public Image Image { get; set; }

        /// <summary>The width of the strip that shows Image.</summary>
        public int ImageWidth { get; set; } = 164;

        /// <summary>The picture in the header.</summary>
        public Image TitleImage { get; set; }

        public WizardStyle WizardStyle
        {
            get => _wizardStyle;
            set
            {
                _wizardStyle = value;
                _viewInfo?.ResetModel();
                _painter = null;
                LayoutWizard();
            }
        }

        /// <summary>The text of the Next button.</summary>
        public string NextText
        {
            get => _nextText;
            set
            {
                _nextText = value;
                _nextButton.Text = value;
            }
        }

        protected internal WizardViewInfo ViewInfo => _viewInfo ?? (_viewInfo = CreateViewInfo());

        protected WizardPainter Painter => _painter ?? (_painter = CreatePainter());

        internal WizardButton PrevButton => _prevButton;
        internal WizardButton NextButton => _nextButton;
        internal WizardButton FinishButton => _finishButton;
        internal WizardButton CancelButton => _cancelButton;

        /// <summary>The page shown; setting it moves to that page as Next or Back would.</summary>
        public BaseWizardPage SelectedPage
        {
            get => _selectedPage;
            set
            {
                if (value == null || value == _selectedPage || Pages.IndexOf(value) < 0)
                    return;
                var direction = _selectedPage == null || Pages.IndexOf(value) > Pages.IndexOf(_selectedPage) ? Direction.Forward : Direction.Backward;
                ChangePage(value, direction);
            }
        }

        public int SelectedPageIndex
        {
            get => Pages.IndexOf(_selectedPage);
            set
            {
                if (value >= 0 && value < Pages.Count)
                    SelectedPage = Pages[value];
            }
        }

        protected virtual WizardViewInfo CreateViewInfo()
        {
            return new WizardViewInfo(this);
        }

        protected virtual WizardPainter CreatePainter()
        {
            return new WizardPainter();
        }

        protected virtual void OnNextButtonClick(object sender, EventArgs e)
        {
            var index = SelectedPageIndex;
            if (index >= 0 && index + 1 < Pages.Count)
                ChangePage(Pages[index + 1], Direction.Forward);
        }

        protected virtual void OnPrevButtonClick(object sender, EventArgs e)
        {
            var index = SelectedPageIndex;
            if (index > 0)
                ChangePage(Pages[index - 1], Direction.Backward);
        }

        /// <summary>Finish closes the form the wizard is on, with the result OK.</summary>
        protected virtual void OnFinishButtonClick(object sender, EventArgs e)
        {
            CloseForm(DialogResult.OK);
        }

        /// <summary>Cancel closes the form the wizard is on, with the result Cancel.</summary>
        protected virtual void OnCancelButtonClick(object sender, EventArgs e)
        {
            CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            var form = FindForm();
            if (form == null)
                return;
            form.DialogResult = result;
            if (!form.Modal)
                form.Close();
        }

        private void ChangePage(BaseWizardPage page, Direction direction)
        {
            var prev = _selectedPage;
            if (prev != null)
            {
                var changing = new WizardPageChangingEventArgs(prev, page, direction);
                SelectedPageChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    LayoutWizard();
                    return;
                }
            }
            _selectedPage = page;
            foreach (var other in Pages)
                other.Visible = other == page;
            LayoutWizard();
            Invalidate();
            if (prev != null)
                SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, page, direction));
        }

        internal void PageAdded(BaseWizardPage page)
        {
            page.Wizard = this;
            if (!Controls.Contains(page))
                Controls.Add(page);
            if (_selectedPage == null)
            {
                _selectedPage = page;
                page.Visible = true;
            }
            else
                page.Visible = false;
            LayoutWizard();
        }

        internal void PageRemoved(BaseWizardPage page)
        {
            page.Wizard = null;
            Controls.Remove(page);
            if (_selectedPage == page)
            {
                _selectedPage = Pages.Count > 0 ? Pages[0] : null;
                if (_selectedPage != null)
                    _selectedPage.Visible = true;
            }
            LayoutWizard();
        }

        /// <summary>A page's buttons may have changed what they allow.</summary>
        internal void PageStateChanged(BaseWizardPage page)
        {
            if (page == _selectedPage)
                LayoutWizard();
        }

        /// <summary>Places the page and the buttons through the view info's model, then lets CustomizeCommandButtons change the buttons.</summary>
        internal void LayoutWizard()
        {
            if (_initializing || _laying)
                return;
            _laying = true;
            try
            {
                var model = ViewInfo.Model;
                if (_selectedPage != null)
                    _selectedPage.Bounds = model.GetContentBounds();
                ViewInfo.UpdateButtons();
                model.UpdateButtonsLocation();
                CustomizeCommandButtons?.Invoke(this, new CustomizeCommandButtonsEventArgs(
                    ViewInfo.PrevButtonInfo, ViewInfo.NextButtonInfo, ViewInfo.CancelButtonInfo, ViewInfo.FinishButtonInfo));
            }
            finally
            {
                _laying = false;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutWizard();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            LayoutWizard();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var cache = new Utils.Drawing.GraphicsCache(e.Graphics))
                Painter.Draw(new Utils.Drawing.GraphicsInfoArgs(cache, ClientRectangle), ViewInfo);
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            LayoutWizard();
        }
    }
}
