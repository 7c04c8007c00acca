// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned label is a
// WinForms label shown with its appearance's font and fore colour, or else its style controller's.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public StyleController StyleController { get; set; }

        public override Font Font
        {
            get
            {
                if (Appearance.IsFontSet)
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
    }
}
