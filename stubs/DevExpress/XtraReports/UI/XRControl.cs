// Stand-in for the DevExpress WinForms suite (not served by any registry): a report control sits in
// its band at a place and size given in hundredths of an inch; its font and text colour, unless set,
// are its parent's.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports.UI
{
    /// <summary>Which of a control's own style settings win over its style's (kept; the stand-in applies no styles).</summary>
    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    public class XRControlCollection : Collection<XRControl>
    {
        private readonly XRControl _owner;

        public XRControlCollection(XRControl owner)
        {
            _owner = owner;
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (var control in controls)
                Add(control);
        }

        protected override void InsertItem(int index, XRControl item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, XRControl item)
        {
            item.Parent = _owner;
            base.SetItem(index, item);
        }
    }

    public class XRControl : Component
    {
        private XRControlCollection _controls;
        private Font _font;
        private Color _foreColor;

        public string Name { get; set; }
        public virtual string Text { get; set; }
        public bool Visible { get; set; } = true;
        public PaddingInfo Padding { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public TextAlignment TextAlignment { get; set; }
        public BorderSide Borders { get; set; }
        public Color BackColor { get; set; }

        /// <summary>Where the control sits in its band or panel.</summary>
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }

        public XRControl Parent { get; internal set; }

        public XRControlCollection Controls => _controls ?? (_controls = new XRControlCollection(this));

        public Font Font
        {
            get => _font ?? Parent?.Font ?? System.Windows.Forms.Control.DefaultFont;
            set => _font = value;
        }

        public Color ForeColor
        {
            get => !_foreColor.IsEmpty ? _foreColor : Parent?.ForeColor ?? Color.Black;
            set => _foreColor = value;
        }

        /// <summary>
        /// Writes the control's bricks at the bounds (its place in the flow, its size) and returns the
        /// height it took, which is more than its own when its content grows.
        /// </summary>
        internal virtual float Write(ReportWriter writer, RectangleF bounds) => bounds.Height;

        /// <summary>A text brick over the bounds with the control's font, colours and padding.</summary>
        internal TextBrick MakeTextBrick(RectangleF bounds, string text) => new TextBrick
        {
            Bounds = bounds,
            Value = text,
            Font = Font,
            ForeColor = ForeColor,
            BackColor = BackColor,
            PadLeft = Padding.InHundredths(Padding.Left),
            PadRight = Padding.InHundredths(Padding.Right),
            PadTop = Padding.InHundredths(Padding.Top),
            PadBottom = Padding.InHundredths(Padding.Bottom)
        };
    }
}
