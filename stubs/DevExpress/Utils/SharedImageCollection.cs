// Stand-in for the DevExpress WinForms suite (not served by any registry): a list of images that
// several controls of a form pick from (its images are those of ImageSource).
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class SharedImageCollection : Component, ISupportInitialize
    {
        public SharedImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public ImageCollection ImageSource { get; } = new ImageCollection();

        /// <summary>The form whose controls use the images, kept.</summary>
        public Control ParentControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
