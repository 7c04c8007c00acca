// Stand-in for the DevExpress WinForms suite (not served by any registry): repository items say how
// an editor, or a grid column, shows and edits its value. An editor control applies its item's
// settings to its WinForms base whenever a setting that has a plain WinForms equivalent changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;

        public string Name { get; set; }

        /// <summary>The border of the editor; a control draws a single line for any but NoBorder.</summary>
        public BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                OnPropertiesChanged();
            }
        }

        private BorderStyles _borderStyle;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The value can be looked at (and its text selected) but not changed.</summary>
        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                _readOnly = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>Whether the editor keeps its own height for its font (kept; the stand-in's controls size as WinForms' do).</summary>
        public bool AutoHeight { get; set; } = true;

        /// <summary>The name and description accessibility tools read for the editor.</summary>
        public string AccessibleName { get; set; }

        public string AccessibleDescription { get; set; }

        /// <summary>Skin settings, kept; the stand-in draws with WinForms' look.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>With True, HTML tags in the display text are not shown as text.</summary>
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;

        /// <summary>The editor's colours and font, where their options are used.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Appearances for the editor's other states, kept; the stand-in draws every state with Appearance.</summary>
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();

        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();

        /// <summary>Raised when an editor shown by this item gets the focus.</summary>
        public event EventHandler Enter;

        internal void RaiseEnter(object sender)
        {
            Enter?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>Raised when the value of an editor shown by this item changes.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised before a value shown by this item is shown; a handler may change its text.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>Raised for the editor control when a setting it applies to its WinForms base changes.</summary>
        internal event EventHandler PropertiesChanged;

        private protected void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseEditValueChanged(object sender)
        {
            EditValueChanged?.Invoke(sender, EventArgs.Empty);
        }

        internal virtual bool HasCustomDisplayText => CustomDisplayText != null;

        /// <summary>The text shown for a value, as CustomDisplayText handlers leave it.</summary>
        internal virtual string RaiseCustomDisplayText(object value, string displayText)
        {
            if (CustomDisplayText == null)
                return displayText;
            var args = new CustomDisplayTextEventArgs(value, displayText);
            CustomDisplayText(this, args);
            return args.DisplayText;
        }
    }

    /// <summary>The items a grid or bar manager keeps for its editors.</summary>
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
    }

    /// <summary>
    /// The text editor: its mask, length, password character and the prompt shown while it is
    /// empty. Cells show the value as text.
    /// </summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;
        private char _passwordChar;
        private string _nullValuePrompt;

        /// <summary>What text the editor takes; checked when the editor is validated.</summary>
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();

        /// <summary>The most characters the text may have; 0 for no limit.</summary>
        public int MaxLength
        {
            get => _maxLength;
            set
            {
                _maxLength = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>The character shown for each character typed; the null character shows the text.</summary>
        public char PasswordChar
        {
            get => _passwordChar;
            set
            {
                _passwordChar = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>The grey text shown while the editor has no value.</summary>
        public string NullValuePrompt
        {
            get => _nullValuePrompt;
            set
            {
                _nullValuePrompt = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>The prompt is shown for empty text too, not only for no value.</summary>
        public bool NullValuePromptShowForEmptyValue { get; set; }

        /// <summary>How the value is shown while it is edited, kept.</summary>
        public FormatInfo EditFormat { get; } = new FormatInfo();
    }

    /// <summary>
    /// Cells show their text with the buttons to its right; clicking a button raises ButtonClick
    /// for the clicked row, which is then the focused row. A new item has one ellipsis button.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;

        public RepositoryItemButtonEdit()
        {
            CreateDefaultButton();
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public BorderStyles ButtonsStyle { get; set; }

        public TextEditStyles TextEditStyle
        {
            get => _textEditStyle;
            set
            {
                _textEditStyle = value;
                OnPropertiesChanged();
            }
        }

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

    /// <summary>The items of a combo box.</summary>
    public class ComboBoxItemCollection : ObservableCollection<object>
    {
        public void AddRange(ICollection items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    /// <summary>
    /// A value picked from a list, or typed where TextEditStyle lets the text be edited. Cells show
    /// the value as text. The buttons are the editor's drop-down button (a combo box control draws
    /// its own).
    /// </summary>
    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public TextEditStyles TextEditStyle
        {
            get => _textEditStyle;
            set
            {
                _textEditStyle = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>Raised when the text picked or typed is turned into the value.</summary>
        public event ConvertEditValueEventHandler ParseEditValue;

        /// <summary>Raised while the drop-down list draws an item; a handler that draws it sets Handled.</summary>
        public event ListBoxDrawItemEventHandler DrawItem;

        internal bool HasDrawItem => DrawItem != null;

        /// <summary>The value for a text, as ParseEditValue handlers make it.</summary>
        internal object RaiseParseEditValue(object sender, object value)
        {
            if (ParseEditValue == null)
                return value;
            var args = new ConvertEditValueEventArgs(value);
            ParseEditValue(sender, args);
            return args.Value;
        }

        internal void RaiseDrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            DrawItem?.Invoke(sender, e);
        }
    }

    /// <summary>Cells show the image of the item whose value is the cell's value (its description where it has no image).</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();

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

    /// <summary>Cells show a number from 0 to 100 as a bar, with the number as title; a progress bar control runs from 0 to Maximum.</summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int _maximum = 100;

        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public bool ShowTitle { get; set; }

        /// <summary>The title shows the number as a percentage.</summary>
        public bool PercentView { get; set; }

        /// <summary>How a progress bar control's title shows its value; without a format, as a percentage.</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        /// <summary>Whether the bar can take the focus (kept; a progress bar never does).</summary>
        public bool AllowFocused { get; set; } = true;

        public int Maximum
        {
            get => _maximum;
            set
            {
                _maximum = value;
                OnPropertiesChanged();
            }
        }
    }

    /// <summary>A bar that runs to and fro while the end of the work is not known.</summary>
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    /// <summary>
    /// A number within MinValue..MaxValue (no limit while both are 0); whole numbers only unless
    /// IsFloatValue. The buttons are the editor's up and down buttons (a spin control draws its own).
    /// </summary>
    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        private bool _isFloatValue = true;
        private decimal _minValue;
        private decimal _maxValue;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public bool IsFloatValue
        {
            get => _isFloatValue;
            set
            {
                _isFloatValue = value;
                OnPropertiesChanged();
            }
        }

        public decimal MinValue
        {
            get => _minValue;
            set
            {
                _minValue = value;
                OnPropertiesChanged();
            }
        }

        public decimal MaxValue
        {
            get => _maxValue;
            set
            {
                _maxValue = value;
                OnPropertiesChanged();
            }
        }
    }

    /// <summary>
    /// True/false shown as a check box with its caption, or with CheckStyles.UserDefined as one of
    /// the pictures; the values that stand for checked, unchecked and no value can be set.
    /// </summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;

        public CheckStyles CheckStyle { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }

        /// <summary>The picture for a cell without a value.</summary>
        public Image PictureGrayed { get; set; }

        /// <summary>The text beside the check box.</summary>
        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>The text the editor gives as its display text in each state, kept.</summary>
        public string DisplayValueChecked { get; set; }

        public string DisplayValueUnchecked { get; set; }

        public string DisplayValueGrayed { get; set; }

        /// <summary>Where the check box goes, kept; the stand-in draws it at the left, centred.</summary>
        public HorzAlignment GlyphAlignment { get; set; }

        public VertAlignment GlyphVerticalAlignment { get; set; }

        /// <summary>The editor sizes its width to its caption.</summary>
        public bool AutoWidth { get; set; }
    }

    /// <summary>Long text, wrapped when WordWrap is on, with the scroll bars a memo control shows.</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private bool _wordWrap = true;
        private System.Windows.Forms.ScrollBars _scrollBars = System.Windows.Forms.ScrollBars.Vertical;

        public bool WordWrap
        {
            get => _wordWrap;
            set
            {
                _wordWrap = value;
                OnPropertiesChanged();
            }
        }

        public System.Windows.Forms.ScrollBars ScrollBars
        {
            get => _scrollBars;
            set
            {
                _scrollBars = value;
                OnPropertiesChanged();
            }
        }
    }

    /// <summary>The texts a toggle switch shows when on and when off.</summary>
    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        private string _onText = "On";
        private string _offText = "Off";

        public string OnText
        {
            get => _onText;
            set
            {
                _onText = value;
                OnPropertiesChanged();
            }
        }

        public string OffText
        {
            get => _offText;
            set
            {
                _offText = value;
                OnPropertiesChanged();
            }
        }
    }

    /// <summary>The items of a radio group, and how many columns they fill (0: as they fit).</summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int _columns;

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        public int Columns
        {
            get => _columns;
            set
            {
                _columns = value;
                OnPropertiesChanged();
            }
        }
    }

    /// <summary>
    /// Records to pick from: the data source's list, each shown by its display member and standing
    /// for its value member (the record itself where no member is named). Cells show the display
    /// member of the record whose value they hold.
    /// </summary>
    public abstract class RepositoryItemLookUpEditBase : RepositoryItemTextEdit
    {
        private object _dataSource;
        private string _displayMember;
        private string _valueMember;
        private TextEditStyles _textEditStyle;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                OnPropertiesChanged();
            }
        }

        public string DisplayMember
        {
            get => _displayMember;
            set
            {
                _displayMember = value;
                OnPropertiesChanged();
            }
        }

        public string ValueMember
        {
            get => _valueMember;
            set
            {
                _valueMember = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>Standard lets the text be typed; the other styles only let a record be picked.</summary>
        public TextEditStyles TextEditStyle
        {
            get => _textEditStyle;
            set
            {
                _textEditStyle = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>The text shown while no record is picked, kept.</summary>
        public string NullText { get; set; }

        /// <summary>Whether the drop-down can be resized, kept.</summary>
        public bool PopupSizeable { get; set; } = true;

        internal IList Records()
        {
            var list = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource) as IList;
            return list ?? new List<object>();
        }

        internal string DisplayText(object record) => Convert.ToString(Member(record, _displayMember));

        internal object ValueOf(object record) => Member(record, _valueMember);

        internal int IndexOfValue(object value)
        {
            var records = Records();
            for (var i = 0; i < records.Count; i++)
                if (Equals(ValueOf(records[i]), value))
                    return i;
            return -1;
        }

        private static object Member(object record, string member)
        {
            if (record == null || string.IsNullOrEmpty(member))
                return record;
            return TypeDescriptor.GetProperties(record).Find(member, true)?.GetValue(record);
        }

        internal override bool HasCustomDisplayText => _dataSource != null || base.HasCustomDisplayText;

        internal override string RaiseCustomDisplayText(object value, string displayText)
        {
            var index = IndexOfValue(value);
            if (index >= 0)
                displayText = DisplayText(Records()[index]);
            return base.RaiseCustomDisplayText(value, displayText);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
    }

    /// <summary>A look-up whose records a grid view would show; the view and its best-fit mode are kept.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }

        public BestFitMode BestFitMode { get; set; }
    }

    /// <summary>A look-up over a tree of records.</summary>
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEditBase
    {
        /// <summary>The tree list that lays out the drop-down's records, kept (the stand-in's drop-down lists them by DisplayMember).</summary>
        public DevExpress.XtraTreeList.TreeList TreeList { get; set; }
    }

    /// <summary>A picture picked through a drop-down (the stand-in opens none); cells show the value with the buttons.</summary>
    public class RepositoryItemImageEdit : RepositoryItemButtonEdit
    {
        public ShowDropDown ShowDropDown { get; set; }

        /// <summary>Whether the editor offers its context menu, kept.</summary>
        public bool ShowMenu { get; set; } = true;
    }

    /// <summary>Cells show their value as a link; Click is raised when a cell's link is clicked.</summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        public event EventHandler Click;

        internal void RaiseClick(object sender)
        {
            Click?.Invoke(sender, EventArgs.Empty);
        }
    }

    /// <summary>Cells show rich text (the stand-in shows it as text).</summary>
    public class RepositoryItemRichTextEdit : RepositoryItem
    {
        /// <summary>Whether a read-only editor shows its caret, kept.</summary>
        public bool ShowCaretInReadOnly { get; set; } = true;
    }
}
