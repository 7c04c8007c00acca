// Stand-in for the DevExpress WinForms suite (not served by any registry): the buttons of a button
// editor and the items of an image combo box.
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;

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

        /// <summary>A button showing the options' image, with the super tool tip's text as its tool tip.</summary>
        public EditorButton(EditorButtonImageOptions imageOptions, ButtonPredefines kind, SuperToolTip superTip) : this(kind)
        {
            Image = imageOptions?.Image;
            ToolTip = superTip?.GetText(out _);
        }

        /// <summary>A button with its caption, width and image; the stand-in puts every button at the right with its image centred.</summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment,
            Image image) : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            Image = image;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public Image Image { get; set; }

        /// <summary>The width in pixels; 0 or less sizes the button to what it shows.</summary>
        public int Width { get; set; }

        public bool Visible { get; set; } = true;
        internal bool Enabled { get; } = true;
        public object Tag { get; set; }
        public string ToolTip { get; set; }

        /// <summary>The collection the button belongs to.</summary>
        public EditorButtonCollection Collection { get; internal set; }
    }

    /// <summary>The buttons of an editor, left to right. A button is held once: adding it again does nothing.</summary>
    public class EditorButtonCollection : ObservableCollection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons)
                Add(button);
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            if (Contains(item))
                return;
            item.Collection = this;
            base.InsertItem(index, item);
        }
    }

    /// <summary>The image an editor button shows.</summary>
    public class EditorButtonImageOptions : ImageOptions
    {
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

        /// <summary>The description, which a combo box shows for the item.</summary>
        public override string ToString() => Description;
    }

    public class ImageComboBoxItemCollection : ObservableCollection<ImageComboBoxItem>
    {
        public void AddRange(ImageComboBoxItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }
}
