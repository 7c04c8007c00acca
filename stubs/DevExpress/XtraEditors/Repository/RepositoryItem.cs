// Stand-in for the DevExpress WinForms suite (not served by any registry): repository items say how
// a grid column shows and edits its cells.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        /// <summary>The border of the editor, kept.</summary>
        public BorderStyles BorderStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The value can be looked at (and its text selected) but not changed.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Skin settings, kept; the stand-in draws with WinForms' look.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>With True, HTML tags in the display text are not shown as text.</summary>
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;

        /// <summary>Raised when a click toggles a check box cell shown by this item while it is edited.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised before a cell shown by this item is shown; a handler may change its text.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;

        internal void RaiseEditValueChanged(object sender)
        {
            EditValueChanged?.Invoke(sender, EventArgs.Empty);
        }

        internal bool HasCustomDisplayText => CustomDisplayText != null;

        internal string RaiseCustomDisplayText(object value, string displayText)
        {
            if (CustomDisplayText == null)
                return displayText;
            var args = new CustomDisplayTextEventArgs(value, displayText);
            CustomDisplayText(this, args);
            return args.DisplayText;
        }
    }

    /// <summary>The items a grid keeps for its columns' editors.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    /// <summary>Cells show their value as a picture.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureStoreMode PictureStoreMode { get; set; }

        /// <summary>Whether the editor can take the focus (a picture box never does).</summary>
        public bool AllowFocused { get; set; } = true;

        /// <summary>The background colour of the editor, when its option is used.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Cells show their text with the buttons to its right; clicking a button raises ButtonClick
    /// for the clicked row, which is then the focused row. A new item has one ellipsis button.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public RepositoryItemButtonEdit()
        {
            CreateDefaultButton();
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public BorderStyles ButtonsStyle { get; set; }

        public TextEditStyles TextEditStyle { get; set; }

        /// <summary>Images for HTML display text, kept.</summary>
        public ImageCollection HtmlImages { get; set; }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Adds an ellipsis button.</summary>
        public void CreateDefaultButton()
        {
            Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
        }

        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>Cells show a value to pick from a list (the stand-in shows it as text).</summary>
    public class RepositoryItemComboBox : RepositoryItem
    {
    }

    /// <summary>Cells show the image of the item whose value is the cell's value (its description where it has no image).</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();

        /// <summary>The items' images.</summary>
        public ImageCollection SmallImages { get; set; }

        /// <summary>Where the image goes, kept; the stand-in shows only the image, centred.</summary>
        public HorzAlignment GlyphAlignment { get; set; }

        /// <summary>The item for a value, or null.</summary>
        internal ImageComboBoxItem FindItem(object value)
        {
            if (value == null || value is DBNull)
                return null;
            foreach (var item in Items)
                if (Equals(item.Value, value))
                    return item;
            return null;
        }

        internal Image GetImage(int index) => SmallImages?.GetImage(index);
    }

    /// <summary>Cells show a number from 0 to 100 as a bar, with the number as title.</summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public bool ShowTitle { get; set; }

        /// <summary>The title shows the number as a percentage.</summary>
        public bool PercentView { get; set; }

        /// <summary>How a progress bar control's title shows its value; without a format, as a percentage.</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
    }

    /// <summary>A bar that runs to and fro while the end of the work is not known.</summary>
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    /// <summary>Cells hold a number within MinValue..MaxValue (no limit while both are 0); whole numbers only unless IsFloatValue.</summary>
    public class RepositoryItemSpinEdit : RepositoryItem
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
    }

    /// <summary>Cells show true/false as a check box, or with CheckStyles.UserDefined as one of the pictures.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public CheckStyles CheckStyle { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }

        /// <summary>The picture for a cell without a value.</summary>
        public Image PictureGrayed { get; set; }
    }

    /// <summary>Cells show long text, wrapped when WordWrap is on.</summary>
    public class RepositoryItemMemoEdit : RepositoryItem
    {
        public bool WordWrap { get; set; }
    }
}
