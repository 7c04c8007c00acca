// Stand-in for the DevExpress WinForms suite (not served by any registry): the picture editor is a
// WinForms picture box, drawn with its properties' border and background colour.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
            base.BorderStyle = Properties.BorderStyle.ToWinForms();
            Properties.PropertiesChanged += (sender, e) => base.BorderStyle = Properties.BorderStyle.ToWinForms();
        }

        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();

        public override Color BackColor
        {
            get => Properties.Appearance.Options.UseBackColor && !Properties.Appearance.BackColor.IsEmpty
                ? Properties.Appearance.BackColor
                : base.BackColor;
            set => base.BackColor = value;
        }
    }
}
