// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned button is a
// WinForms button that shows ImageOptions.Image beside its text, drawn flat for a flat button style.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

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

        /// <summary>Default draws WinForms' button; the flat styles a flat one, NoBorder without its border.</summary>
        public BorderStyles ButtonStyle
        {
            get => _buttonStyle;
            set
            {
                _buttonStyle = value;
                FlatStyle = value == BorderStyles.Default ? FlatStyle.Standard : FlatStyle.Flat;
                FlatAppearance.BorderSize = value == BorderStyles.NoBorder ? 0 : 1;
            }
        }

        private BorderStyles _buttonStyle;
    }
}
