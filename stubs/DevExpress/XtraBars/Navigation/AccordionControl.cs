// Stand-in for the DevExpress WinForms suite (not served by any registry): the accordion menu is a
// panel with a flat button for each visible element, one under the other; a group shows its
// elements, indented, while it is expanded. A click on a button raises the element's Click and then
// the accordion's ElementClick. When minimizing is allowed, a click on the strip at the top (it
// shows three lines) narrows the accordion to the elements' images, and the next widens it again.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    /// <summary>Single keeps one root group expanded: expanding one folds the others.</summary>
    public enum ExpandElementMode { Default, Single }

    /// <summary>Hidden shows no scroll bar.</summary>
    public enum ScrollBarMode { Default, Hidden }

    /// <summary>Whether a filter box is shown, kept (the stand-in shows none).</summary>
    public enum ShowFilterControl { Default, Auto, Always }

    public enum AccordionControlState { Normal, Minimized }

    public class ElementClickEventArgs : EventArgs
    {
        public ElementClickEventArgs(AccordionControlElement element)
        {
            Element = element;
        }

        public AccordionControlElement Element { get; }
    }

    public delegate void ElementClickEventHandler(object sender, ElementClickEventArgs e);

    /// <summary>How groups and items look, unless an element's own appearance sets it.</summary>
    public class AccordionControlAppearances
    {
        public AccordionElementStateAppearances Group { get; } = new AccordionElementStateAppearances();
        public AccordionElementStateAppearances Item { get; } = new AccordionElementStateAppearances();
        public AccordionElementStateAppearances ItemWithContainer { get; } = new AccordionElementStateAppearances();
    }

    public class AccordionOptionsMinimizing
    {
        private readonly AccordionControl _owner;
        private bool _allowMinimizing;
        private AccordionControlState _state;

        internal AccordionOptionsMinimizing(AccordionControl owner)
        {
            _owner = owner;
        }

        /// <summary>Shows the strip at the top whose click minimizes and restores the accordion.</summary>
        public bool AllowMinimizing
        {
            get => _allowMinimizing;
            set { _allowMinimizing = value; _owner.Arrange(); }
        }

        /// <summary>Minimized shows only the elements' images, in a narrow accordion.</summary>
        public AccordionControlState State
        {
            get => _state;
            set
            {
                if (_state == value)
                    return;
                _state = value;
                _owner.ApplyState();
            }
        }
    }

    public class AccordionControl : Panel, ISupportInitialize
    {
        private const int StripHeight = 24;
        private const int Indent = 16;
        private const int MinimizedWidth = 48;

        private readonly List<Control> _rows = new List<Control>();
        private readonly ToolTip _toolTip = new ToolTip();
        private AccordionControlElement _selectedElement;
        private ScrollBarMode _scrollBarMode;
        private int _initializing;
        private int _normalWidth;

        public AccordionControl()
        {
            OptionsMinimizing = new AccordionOptionsMinimizing(this);
            Elements.CollectionChanged += ElementsChanged;
            AutoScroll = true;
        }

        public AccordionControlAppearances Appearance { get; } = new AccordionControlAppearances();

        public AccordionControlElementCollection Elements { get; } = new AccordionControlElementCollection();

        public AccordionOptionsMinimizing OptionsMinimizing { get; }

        /// <summary>Extra space between root groups.</summary>
        public int DistanceBetweenRootGroups { get; set; }

        public ExpandElementMode ExpandElementMode { get; set; }

        /// <summary>The images the elements' ImageIndex picks from: an ImageCollection or a SharedImageCollection.</summary>
        public object Images { get; set; }

        public ScrollBarMode ScrollBarMode
        {
            get => _scrollBarMode;
            set
            {
                _scrollBarMode = value;
                AutoScroll = value != ScrollBarMode.Hidden;
            }
        }

        public ShowFilterControl ShowFilterControl { get; set; }

        /// <summary>Whether expand buttons are drawn on groups and items, kept (the stand-in draws none).</summary>
        public bool ShowGroupExpandButtons { get; set; }
        public bool ShowItemExpandButtons { get; set; }

        /// <summary>The item shown as chosen (a click on an item chooses it).</summary>
        public AccordionControlElement SelectedElement
        {
            get => _selectedElement;
            set
            {
                _selectedElement = value;
                Arrange();
            }
        }

        public event ElementClickEventHandler ElementClick;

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

        /// <summary>A click on the strip at the top minimizes or restores the accordion.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && OptionsMinimizing.AllowMinimizing && e.Y < StripHeight)
            {
                OptionsMinimizing.State = OptionsMinimizing.State == AccordionControlState.Minimized
                    ? AccordionControlState.Normal
                    : AccordionControlState.Minimized;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!OptionsMinimizing.AllowMinimizing)
                return;
            using (var pen = new Pen(ForeColor, 2))
                for (var y = 7; y <= 17; y += 5)
                    e.Graphics.DrawLine(pen, 8, y, 22, y);
        }

        /// <summary>Narrows the accordion to its images when minimized, and gives back its width when restored.</summary>
        internal void ApplyState()
        {
            if (OptionsMinimizing.State == AccordionControlState.Minimized)
            {
                _normalWidth = Width;
                Width = MinimizedWidth;
            }
            else if (_normalWidth > 0)
            {
                Width = _normalWidth;
            }
            Arrange();
        }

        /// <summary>Makes the buttons of the visible elements again.</summary>
        internal void Arrange()
        {
            if (_initializing > 0)
                return;
            SuspendLayout();
            foreach (var row in _rows)
                row.Dispose();
            _rows.Clear();
            var minimized = OptionsMinimizing.State == AccordionControlState.Minimized;
            var y = (OptionsMinimizing.AllowMinimizing ? StripHeight : 0) + AutoScrollPosition.Y;
            foreach (var element in Elements)
            {
                if (!element.Visible)
                    continue;
                y = AddRows(element, 0, y, minimized) + DistanceBetweenRootGroups;
            }
            ResumeLayout();
            Invalidate();
        }

        private int AddRows(AccordionControlElement element, int indent, int y, bool minimized)
        {
            if (element is AccordionControlSeparator)
            {
                var line = new Label { BorderStyle = BorderStyle.Fixed3D, Bounds = new Rectangle(indent + 4, y + 2, ClientSize.Width - indent - 8, 2) };
                AddRow(line);
                return y + 6;
            }
            var image = ImageOf(element);
            var button = new Button
            {
                FlatStyle = FlatStyle.Flat,
                TabStop = false,
                Text = minimized ? "" : element.Text,
                Image = image,
                ImageAlign = ContentAlignment.MiddleLeft,
                TextAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Bounds = new Rectangle(indent, y, ClientSize.Width - indent, Math.Max(28, (image?.Height ?? 0) + 8)),
                Tag = element
            };
            button.FlatAppearance.BorderSize = 0;
            if (element == _selectedElement)
                button.BackColor = SystemColors.Highlight;
            var states = element.Style == ElementStyle.Group ? Appearance.Group : Appearance.Item;
            ApplyAppearance(button, element.Appearance.Normal, states.Normal);
            button.MouseEnter += (sender, e) => ApplyAppearance(button, element.Appearance.Hovered, states.Hovered);
            button.MouseLeave += (sender, e) => ApplyAppearance(button, element.Appearance.Normal, states.Normal);
            button.Click += (sender, e) => OnElementClicked(element);
            _toolTip.SetToolTip(button, element.Hint ?? (minimized ? element.Text : null));
            AddRow(button);
            y = button.Bottom;
            if (minimized || !element.Expanded)
                return y;
            foreach (var child in element.Elements)
                if (child.Visible)
                    y = AddRows(child, indent + Indent, y, false);
            return y;
        }

        private void AddRow(Control row)
        {
            row.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _rows.Add(row);
            Controls.Add(row);
        }

        /// <summary>The element's own appearance where it sets the font or colour, else that of its kind.</summary>
        private void ApplyAppearance(Button button, AppearanceObject own, AppearanceObject kind)
        {
            button.Font = own.IsFontSet ? own.GetFont(Font) : kind.IsFontSet ? kind.GetFont(Font) : Font;
            if (own.Options.UseForeColor && !own.ForeColor.IsEmpty)
                button.ForeColor = own.ForeColor;
            else if (kind.Options.UseForeColor && !kind.ForeColor.IsEmpty)
                button.ForeColor = kind.ForeColor;
            else
                button.ForeColor = ForeColor;
        }

        private Image ImageOf(AccordionControlElement element)
        {
            if (element.Image != null)
                return element.Image;
            var images = Images as ImageCollection ?? (Images as SharedImageCollection)?.ImageSource;
            return images?.GetImage(element.ImageIndex);
        }

        /// <summary>A click expands or folds a group, chooses an item, and raises the element's Click and ElementClick.</summary>
        /// <remarks>The buttons are made again only after the click is over, so the clicked one is not disposed in its own click.</remarks>
        private void OnElementClicked(AccordionControlElement element)
        {
            _initializing++;
            try
            {
                if (element.Style == ElementStyle.Group && element.Elements.Count > 0)
                {
                    var expand = !element.Expanded;
                    if (expand && ExpandElementMode == ExpandElementMode.Single && Elements.Contains(element))
                        foreach (var other in Elements)
                            if (other != element && other.Elements.Count > 0)
                                other.Expanded = false;
                    element.Expanded = expand;
                }
                else if (element.Style == ElementStyle.Item)
                {
                    SelectedElement = element;
                }
                element.RaiseClick();
                ElementClick?.Invoke(this, new ElementClickEventArgs(element));
            }
            finally
            {
                _initializing--;
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke((Action)Arrange);
                else
                    Arrange();
            }
        }

        private void ElementsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var element in Elements)
                element.Control = this;
            Arrange();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
