// Stand-in for the DevExpress WinForms suite (not served by any registry): the picture editor is a
// WinForms picture box with a single-line border (none for NoBorder), drawn with its properties'
// background colour.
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
            BorderStyle = BorderStyle.FixedSingle;
            Properties.PropertiesChanged += (sender, e) => BorderStyle = Properties.BorderStyle.ToWinForms();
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
