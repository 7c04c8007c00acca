// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned button is a
// WinForms button that shows ImageOptions.Image beside its text.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton _owner;

        internal SimpleButtonImageOptions(SimpleButton owner)
        {
            _owner = owner;
        }

        public Image Image
        {
            get => _owner.Image;
            set => _owner.Image = value;
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public SimpleButtonImageOptions ImageOptions { get; }
    }
}
