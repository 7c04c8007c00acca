// Stand-in for the DevExpress WinForms suite (not served by any registry): the events editors raise
// while a value is changed, parsed, validated or picked, and while a drop-down list draws an item.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Raised before an editor's value changes; a handler may cancel the change.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>
    /// Raised when validation rejected an editor's value: ErrorText is shown beside the editor with
    /// ExceptionMode.DisplayError. Cancel (true as raised) keeps the focus in the editor.
    /// </summary>
    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText)
        {
            ErrorText = errorText;
        }

        public string ErrorText { get; set; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
        public bool Cancel { get; set; } = true;
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    /// <summary>Raised when an editor's text is turned into its value (ParseEditValue); a handler may set Value and Handled.</summary>
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    /// <summary>Raised when a pop-up closes.</summary>
    public class CloseUpEventArgs : EventArgs
    {
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    /// <summary>Raised before a cell editor's value is taken; a handler clears Valid to reject it with ErrorText.</summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors
{
    /// <summary>Raised while a drop-down list draws an item; a handler that draws it sets Handled.</summary>
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, object item, DrawItemState state)
        {
            Cache = cache;
            Appearance = appearance;
            Bounds = bounds;
            Item = item;
            State = state;
        }

        public GraphicsCache Cache { get; }
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public DrawItemState State { get; }
        public bool Handled { get; set; }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
}
