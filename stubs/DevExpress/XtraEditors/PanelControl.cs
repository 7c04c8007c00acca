// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned panel is a
// WinForms panel; its border style says whether a border line is drawn.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;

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
