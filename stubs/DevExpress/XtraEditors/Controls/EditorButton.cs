// Stand-in for the DevExpress WinForms suite (not served by any registry): the buttons of a button
// editor and the items of an image combo box.
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public Image Image { get; set; }

        /// <summary>The width in pixels; 0 or less sizes the button to what it shows.</summary>
        public int Width { get; set; }

        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public string ToolTip { get; set; }

        /// <summary>The collection the button belongs to.</summary>
        public EditorButtonCollection Collection { get; internal set; }
    }

    /// <summary>The buttons of an editor, left to right. A button is held once: adding it again does nothing.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        protected override void InsertItem(int index, EditorButton item)
        {
            if (Contains(item))
                return;
            item.Collection = this;
            base.InsertItem(index, item);
        }
    }

    /// <summary>An item of an image combo box: the text and image shown for a value.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
    }

    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
    {
        public void AddRange(ImageComboBoxItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }
}
