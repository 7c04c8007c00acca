// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned panel is a
// WinForms panel; its border style says whether a border line is drawn, its appearance its
// background colour.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;

        /// <summary>The panel's background colour, where its option is used.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public override System.Drawing.Color BackColor
        {
            get => Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty ? Appearance.BackColor : base.BackColor;
            set => base.BackColor = value;
        }

        public PanelControl()
        {
            base.BorderStyle = BorderStyles.Default.ToWinForms();
        }

        public new BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                base.BorderStyle = value.ToWinForms();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
