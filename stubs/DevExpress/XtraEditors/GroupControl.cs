// Stand-in for the DevExpress WinForms suite (not served by any registry): the group control is a
// WinForms group box that draws its frame (unless it has no border) and its caption with the caption
// appearance's font and colour (unless ShowCaption is off).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class GroupControl : GroupBox, ISupportInitialize
    {
        private bool _showCaption = true;
        private BorderStyles _borderStyle;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public bool ShowCaption
        {
            get => _showCaption;
            set
            {
                _showCaption = value;
                Invalidate();
            }
        }

        public BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                Invalidate();
            }
        }

        public override Color BackColor
        {
            get => Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty ? Appearance.BackColor : base.BackColor;
            set => base.BackColor = value;
        }

        public override Font Font
        {
            get => Appearance.IsFontSet || Appearance.FontSizeDelta != 0 || Appearance.FontStyleDelta != FontStyle.Regular
                ? Appearance.GetFont(base.Font)
                : base.Font;
            set => base.Font = value;
        }

        private Font CaptionFont => AppearanceCaption.IsFontSet || AppearanceCaption.FontSizeDelta != 0 || AppearanceCaption.FontStyleDelta != FontStyle.Regular
            ? AppearanceCaption.GetFont(Font)
            : Font;

        protected override void OnPaint(PaintEventArgs e)
        {
            var captionHeight = _showCaption ? CaptionFont.Height : 0;
            if (_borderStyle != BorderStyles.NoBorder)
            {
                var top = captionHeight / 2;
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, top, Width - 1, Height - top - 1);
            }
            if (!_showCaption || string.IsNullOrEmpty(Text))
                return;
            var size = TextRenderer.MeasureText(Text, CaptionFont);
            var bounds = new Rectangle(6, 0, System.Math.Min(size.Width, Width - 12), captionHeight);
            using (var brush = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(brush, bounds);
            var color = AppearanceCaption.Options.UseForeColor && !AppearanceCaption.ForeColor.IsEmpty ? AppearanceCaption.ForeColor : ForeColor;
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, bounds, Enabled ? color : SystemColors.GrayText,
                TextFormatFlags.Left | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
