// Stand-in for the DevExpress WinForms suite (not served by any registry): the text editors. A
// TextEdit is a WinForms text box whose EditValue is its value (the text once the user types);
// its properties' read-only flag, length, password character and border are the text box's. While
// it is empty and not focused it shows its properties' prompt in grey. Validation runs the
// Validating handlers and the mask; a rejected value raises InvalidValue, whose error text is
// shown beside the editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors
{
    /// <summary>Shows an editor's error text beside it.</summary>
    internal static class EditorErrors
    {
        private static ErrorProvider _provider;

        public static void Set(Control control, string text)
        {
            if (_provider == null)
            {
                if (string.IsNullOrEmpty(text))
                    return;
                _provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
            }
            _provider.SetError(control, text ?? "");
        }
    }

    public class TextEdit : TextBox
    {
        private const int WM_PAINT = 0x000F;
        private object _editValue;
        private bool _settingText;

        public TextEdit() : this(new RepositoryItemTextEdit())
        {
        }

        internal TextEdit(RepositoryItemTextEdit properties)
        {
            Properties = properties;
            properties.PropertiesChanged += (sender, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemTextEdit Properties { get; }

        /// <summary>The font and colours when the properties' appearance does not set them.</summary>
        public StyleController StyleController { get; set; }

        /// <summary>The menu manager that would show the editor's context menu, kept; the text box shows its own.</summary>
        public IDXMenuManager MenuManager { get; set; }

        /// <summary>Raised before the value changes; cancelling keeps the old value.</summary>
        public event ChangingEventHandler EditValueChanging;

        /// <summary>Raised after the value changes, whether by code or by typing.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised when validation rejects the value.</summary>
        public event InvalidValueExceptionEventHandler InvalidValue;

        /// <summary>The value: what was set, or the text once it is typed or set as Text.</summary>
        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(value, _editValue) && Text == FormatValue(value))
                    return;
                if (!RaiseChanging())
                    return;
                _editValue = value;
                SetTextQuietly(FormatValue(value));
                OnEditValueChanged();
            }
        }

        /// <summary>The properties' read-only flag: the text can be selected but not changed.</summary>
        public new bool ReadOnly
        {
            get => Properties.ReadOnly;
            set => Properties.ReadOnly = value;
        }

        /// <summary>The error shown beside the editor; empty shows none.</summary>
        internal string ErrorText
        {
            get => _errorText;
            set
            {
                _errorText = value;
                EditorErrors.Set(this, value);
            }
        }

        private string _errorText;

        public override Font Font
        {
            get
            {
                if (Properties == null) // asked by the text box's constructor
                    return base.Font;
                if (Properties.Appearance.IsFontSet || Properties.Appearance.FontSizeDelta != 0 || Properties.Appearance.FontStyleDelta != FontStyle.Regular)
                    return Properties.Appearance.GetFont(base.Font);
                if (StyleController != null && StyleController.Appearance.IsFontSet)
                    return StyleController.Appearance.GetFont(base.Font);
                return base.Font;
            }
            set => base.Font = value;
        }

        public override Color ForeColor
        {
            get => Properties != null && Properties.Appearance.Options.UseForeColor && !Properties.Appearance.ForeColor.IsEmpty ? Properties.Appearance.ForeColor : base.ForeColor;
            set => base.ForeColor = value;
        }

        public override Color BackColor
        {
            get => Properties != null && Properties.Appearance.Options.UseBackColor && !Properties.Appearance.BackColor.IsEmpty ? Properties.Appearance.BackColor : base.BackColor;
            set => base.BackColor = value;
        }

        /// <summary>Runs validation now, as when the focus leaves: true when the value is taken.</summary>
        public bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (!e.Cancel)
                OnValidated(EventArgs.Empty);
            return !e.Cancel;
        }

        /// <summary>The text shown for a value, as CustomDisplayText handlers leave it.</summary>
        internal virtual string FormatValue(object value)
        {
            var text = value == null || value is DBNull ? "" : Convert.ToString(value);
            return Properties.RaiseCustomDisplayText(value, text);
        }

        internal virtual void ApplyProperties()
        {
            base.ReadOnly = Properties.ReadOnly;
            MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            PasswordChar = Properties.PasswordChar;
            BorderStyle = Properties.BorderStyle.ToWinForms();
            if (!string.IsNullOrEmpty(Properties.AccessibleName))
                AccessibleName = Properties.AccessibleName;
            if (!string.IsNullOrEmpty(Properties.AccessibleDescription))
                AccessibleDescription = Properties.AccessibleDescription;
            Invalidate();
        }

        private bool RaiseChanging()
        {
            if (EditValueChanging == null)
                return true;
            var args = new ChangingEventArgs();
            EditValueChanging(this, args);
            return !args.Cancel;
        }

        private void SetTextQuietly(string text)
        {
            _settingText = true;
            try
            {
                Text = text;
            }
            finally
            {
                _settingText = false;
            }
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        /// <summary>Typed text, or text set by code, becomes the value unless an EditValueChanging handler refuses it.</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!_settingText && Properties != null)
            {
                var text = Text;
                if (!Equals(text, _editValue))
                {
                    if (!RaiseChanging())
                    {
                        var start = Math.Max(0, SelectionStart - 1);
                        SetTextQuietly(FormatValue(_editValue));
                        SelectionStart = Math.Min(start, TextLength);
                        return;
                    }
                    _editValue = text;
                    base.OnTextChanged(e);
                    OnEditValueChanged();
                    return;
                }
            }
            base.OnTextChanged(e);
        }

        /// <summary>Runs the Validating handlers, then the mask; a rejected value raises InvalidValue.</summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!e.Cancel && !Properties.Mask.IsMatch(Text))
                e.Cancel = true;
            if (!e.Cancel)
            {
                ErrorText = null;
                return;
            }
            var args = new InvalidValueExceptionEventArgs("Invalid value");
            InvalidValue?.Invoke(this, args);
            ErrorText = args.ExceptionMode == ExceptionMode.DisplayError ? args.ErrorText : null;
            e.Cancel = args.Cancel;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>Draws the prompt over an empty, unfocused editor.</summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != WM_PAINT || Properties == null || string.IsNullOrEmpty(Properties.NullValuePrompt) || TextLength > 0 || Focused || !IsHandleCreated)
                return;
            if (!(EditValue == null || EditValue is DBNull || Properties.NullValuePromptShowForEmptyValue || Equals(EditValue, "")))
                return;
            using (var graphics = CreateGraphics())
                TextRenderer.DrawText(graphics, Properties.NullValuePrompt, Font, new Rectangle(1, 1, ClientSize.Width - 2, ClientSize.Height - 2),
                    SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>
    /// A text editor with its properties' buttons at the right, as WinForms buttons; clicking one
    /// raises ButtonClick with it. DisableTextEditor and HideTextEditor keep the text from being typed.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : this(new RepositoryItemButtonEdit())
        {
        }

        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            properties.Buttons.CollectionChanged += (sender, e) => BuildButtons();
            BuildButtons();
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        /// <summary>Raised when one of the buttons is clicked.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties.TextEditStyle != TextEditStyles.Standard)
                ((TextBoxBase)this).ReadOnly = true;
        }

        /// <summary>Shows the properties' buttons docked at the right, the first leftmost.</summary>
        private void BuildButtons()
        {
            Controls.Clear();
            for (var i = Properties.Buttons.Count - 1; i >= 0; i--)
            {
                var editorButton = Properties.Buttons[i];
                if (!editorButton.Visible)
                    continue;
                var shown = editorButton;
                var button = new EditorButtonControl(editorButton)
                {
                    Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat, BackColor = SystemColors.Control, TabStop = false, Enabled = editorButton.Enabled,
                    Cursor = Cursors.Default, Width = editorButton.Width > 0 ? editorButton.Width : 20
                };
                button.Click += (sender, e) => OnButtonClick(shown);
                Controls.Add(button);
            }
        }

        private void OnButtonClick(EditorButton button)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
            Properties.RaiseButtonClick(this, button);
        }
    }

    /// <summary>A button of a button editor: it draws its ellipsis, arrow, image or caption itself, centred, so a narrow button shows it.</summary>
    internal class EditorButtonControl : Button
    {
        private readonly EditorButton _button;

        public EditorButtonControl(EditorButton button)
        {
            _button = button;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            var bounds = ClientRectangle;
            var color = Enabled ? SystemColors.ControlText : SystemColors.GrayText;
            if (_button.Kind == ButtonPredefines.Combo)
            {
                var x = bounds.Width / 2;
                var y = bounds.Height / 2 - 1;
                using (var brush = new SolidBrush(color))
                    pevent.Graphics.FillPolygon(brush, new[] { new Point(x - 3, y), new Point(x + 4, y), new Point(x, y + 4) });
            }
            else if (_button.Kind == ButtonPredefines.Glyph && _button.Image != null)
                pevent.Graphics.DrawImage(_button.Image, (bounds.Width - _button.Image.Width) / 2, (bounds.Height - _button.Image.Height) / 2, _button.Image.Width,
                    _button.Image.Height);
            else
                TextRenderer.DrawText(pevent.Graphics, _button.Kind == ButtonPredefines.Ellipsis ? "..." : _button.Caption ?? "", Font, bounds, color,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix |
                    TextFormatFlags.NoPadding);
        }
    }

    /// <summary>A text editor of several lines, wrapped by its properties' WordWrap, with their scroll bars.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            Multiline = true;
            AcceptsReturn = true;
            ApplyProperties();
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            WordWrap = Properties.WordWrap;
            ScrollBars = Properties.ScrollBars;
        }
    }
}
