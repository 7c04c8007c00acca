// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned button is a
// WinForms button that shows ImageOptions.Image (or the image list's image at ImageIndex) beside its
// text where ImageToTextAlignment puts it, drawn flat for a flat button style, with its
// appearance's font and colours. The drop-down button opens its drop-down control below it.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>Where a button's image goes against its text.</summary>
    public enum ImageAlignToText { None, LeftCenter, RightCenter, TopCenter }

    /// <summary>Where a button's image goes when ImageToTextAlignment does not place it.</summary>
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, RightCenter, TopCenter }

    public class SimpleButtonImageOptions : ImageOptions
    {
        private readonly SimpleButton _owner;
        private ImageAlignToText _imageToTextAlignment;
        private ImageLocation _location;
        private int _imageIndex = -1;
        private object _imageList;

        internal SimpleButtonImageOptions(SimpleButton owner)
        {
            _owner = owner;
        }

        /// <summary>The image beside the text; none places it by Location.</summary>
        public ImageAlignToText ImageToTextAlignment
        {
            get => _imageToTextAlignment;
            set
            {
                _imageToTextAlignment = value;
                OnChanged();
            }
        }

        /// <summary>The space between the image and the text, kept (WinForms' button sets its own).</summary>
        public int ImageToTextIndent { get; set; }

        public ImageLocation Location
        {
            get => _location;
            set
            {
                _location = value;
                OnChanged();
            }
        }

        /// <summary>The image of ImageList shown when Image is not set.</summary>
        public int ImageIndex
        {
            get => _imageIndex;
            set
            {
                _imageIndex = value;
                OnChanged();
            }
        }

        /// <summary>An ImageCollection or a WinForms ImageList.</summary>
        public object ImageList
        {
            get => _imageList;
            set
            {
                _imageList = value;
                OnChanged();
            }
        }

        protected override void OnChanged()
        {
            var image = Image;
            if (image == null && _imageIndex >= 0)
                image = _imageList is ImageCollection collection ? collection.GetImage(_imageIndex)
                    : _imageList is System.Windows.Forms.ImageList list && _imageIndex < list.Images.Count ? list.Images[_imageIndex] : null;
            _owner.Image = image;
            switch (_imageToTextAlignment)
            {
                case ImageAlignToText.RightCenter:
                    _owner.TextImageRelation = TextImageRelation.TextBeforeImage;
                    _owner.ImageAlign = ContentAlignment.MiddleRight;
                    return;
                case ImageAlignToText.TopCenter:
                    _owner.TextImageRelation = TextImageRelation.ImageAboveText;
                    _owner.ImageAlign = ContentAlignment.TopCenter;
                    return;
                case ImageAlignToText.LeftCenter:
                    _owner.TextImageRelation = TextImageRelation.ImageBeforeText;
                    _owner.ImageAlign = ContentAlignment.MiddleLeft;
                    return;
            }
            switch (_location)
            {
                case ImageLocation.MiddleCenter:
                    _owner.TextImageRelation = TextImageRelation.Overlay;
                    _owner.ImageAlign = ContentAlignment.MiddleCenter;
                    break;
                case ImageLocation.MiddleRight:
                case ImageLocation.RightCenter:
                    _owner.TextImageRelation = TextImageRelation.TextBeforeImage;
                    _owner.ImageAlign = ContentAlignment.MiddleRight;
                    break;
                case ImageLocation.TopCenter:
                    _owner.TextImageRelation = TextImageRelation.ImageAboveText;
                    _owner.ImageAlign = ContentAlignment.TopCenter;
                    break;
                default:
                    _owner.TextImageRelation = TextImageRelation.ImageBeforeText;
                    _owner.ImageAlign = ContentAlignment.MiddleLeft;
                    break;
            }
        }
    }

    public class SimpleButton : Button
    {
        private BorderStyles _buttonStyle;

        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public SimpleButtonImageOptions ImageOptions { get; }

        /// <summary>The button's font and colours, where their options are used.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The font when the appearance sets none.</summary>
        public StyleController StyleController { get; set; }

        /// <summary>With True, HTML tags in the caption are not shown as text.</summary>
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;

        /// <summary>False draws no focus rectangle.</summary>
        public DefaultBoolean ShowFocusRectangle { get; set; } = DefaultBoolean.Default;

        /// <summary>Default draws WinForms' button; the flat styles a flat one, NoBorder without its border.</summary>
        public BorderStyles ButtonStyle
        {
            get => _buttonStyle;
            set
            {
                _buttonStyle = value;
                FlatStyle = value == BorderStyles.Default || value == BorderStyles.Style3D ? FlatStyle.Standard : FlatStyle.Flat;
                FlatAppearance.BorderSize = value == BorderStyles.NoBorder ? 0 : 1;
            }
        }

        public override Font Font
        {
            get
            {
                if (Appearance.IsFontSet || Appearance.FontSizeDelta != 0 || Appearance.FontStyleDelta != FontStyle.Regular)
                    return Appearance.GetFont(base.Font);
                if (StyleController != null && StyleController.Appearance.IsFontSet)
                    return StyleController.Appearance.GetFont(base.Font);
                return base.Font;
            }
            set => base.Font = value;
        }

        public override Color ForeColor
        {
            get => Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty ? Appearance.ForeColor : base.ForeColor;
            set => base.ForeColor = value;
        }

        public override Color BackColor
        {
            get => Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty ? Appearance.BackColor : base.BackColor;
            set => base.BackColor = value;
        }

        protected override bool ShowFocusCues => ShowFocusRectangle != DefaultBoolean.False && base.ShowFocusCues;
    }

    /// <summary>How a drop-down button shows its arrow (the stand-in draws it at the right for each).</summary>
    public enum DropDownArrowStyle { Default, Show }

    /// <summary>A button that opens its drop-down control (a menu or pop-up panel) below itself when clicked.</summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public IDXDropDownControl DropDownControl { get; set; }

        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            DropDownControl?.Show(MenuManagerHelper.FindMenuManager(this), this, new Point(0, Height));
        }

        /// <summary>Draws the arrow at the right.</summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            var x = Width - 12;
            var y = Height / 2 - 1;
            pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                new[] { new Point(x - 3, y), new Point(x + 4, y), new Point(x, y + 4) });
        }
    }
}
