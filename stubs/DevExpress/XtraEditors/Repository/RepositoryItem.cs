// Stand-in for the DevExpress WinForms suite (not served by any registry): repository items say how
// a grid column shows and edits its cells.
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component
    {
        public string Name { get; set; }
    }

    /// <summary>Cells show their value as a picture.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureStoreMode PictureStoreMode { get; set; }
    }

    /// <summary>Cells show a button; clicking it raises ButtonClick for the clicked row, which is then the focused row.</summary>
    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object sender)
        {
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs());
        }
    }
}
