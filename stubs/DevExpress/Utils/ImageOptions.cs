// Stand-in for the DevExpress WinForms suite (not served by any registry): the image a control
// shows, kept apart from the control's other settings.
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageOptions
    {
        private Image _image;

        /// <summary>The image shown; setting it lets the owner show it.</summary>
        public Image Image
        {
            get => _image;
            set
            {
                _image = value;
                OnChanged();
            }
        }

        /// <summary>Called when the image or a setting of how it is shown changes.</summary>
        protected virtual void OnChanged()
        {
        }
    }
}
