// Stand-in for the DevExpress WinForms suite (not served by any registry): an image collection
// that a form keeps for the controls that show its images.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class SharedImageCollection : Component, ISupportInitialize
    {
        public SharedImageCollection()
        {
        }

        public SharedImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>The images.</summary>
        public ImageCollection ImageSource { get; } = new ImageCollection();

        /// <summary>The control whose form keeps the collection.</summary>
        public Control ParentControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
