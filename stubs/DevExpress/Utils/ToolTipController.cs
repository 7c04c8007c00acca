// Stand-in for the DevExpress WinForms suite (not served by any registry): shows hints over
// controls with a WinForms tool tip. A control that names the controller asks it, while the mouse
// moves over it, which object is under the pointer (GetActiveObjectInfo) and shows that object's text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipLocation { Default, LeftBottom, RightBottom, RightTop }

    /// <summary>Default shows plain text; SuperTip shows a super tool tip's items, one per line.</summary>
    public enum ToolTipType { Default, SuperTip }

    /// <summary>The look of a hint, kept; the stand-in shows WinForms' tool tip.</summary>
    public enum ToolTipStyle { Default, Windows7 }

    /// <summary>What a hint shows for an object under the pointer; the object tells one hint from the next.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public ToolTipControlInfo(object obj, string text, ToolTipIconType iconType) : this(obj, text)
        {
            IconType = iconType;
        }

        public object Object { get; }
        public string Text { get; }
        internal ToolTipIconType IconType { get; }

        /// <summary>With True, the text's tags (bold, colour) are not shown.</summary>
        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;

        internal string ShownText => AllowHtmlText == DefaultBoolean.True ? WebUtility.HtmlDecode(HtmlTag.Replace(Text ?? "", "")) : Text;

        private static readonly Regex HtmlTag = new Regex("<[^>]*>");
    }

    /// <summary>Asks which object is under the pointer of SelectedControl; a handler sets Info to show its hint.</summary>
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point controlMousePosition)
        {
            SelectedControl = control;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Asks the size of a hint about to show; a handler may set Size.</summary>
    public class ToolTipControllerCalcSizeEventArgs : EventArgs
    {
        public ToolTipControllerCalcSizeEventArgs(string toolTip, Size size)
        {
            ToolTip = toolTip;
            Size = size;
        }

        public string ToolTip { get; }
        public Size Size { get; set; }
    }

    public delegate void ToolTipControllerCalcSizeEventHandler(object sender, ToolTipControllerCalcSizeEventArgs e);

    /// <summary>A hint to show: its super tool tip and where it goes.</summary>
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public SuperToolTip SuperTip { get; set; }
        public object SelectedObject { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public bool Rounded { get; set; }
        public ToolTipStyle ToolTipStyle { get; set; }
        public ToolTipType ToolTipType { get; set; }
    }

    public class ToolTipController : Component
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly Dictionary<Control, ToolTipIconType> _icons = new Dictionary<Control, ToolTipIconType>();
        private readonly HashSet<Control> _attached = new HashSet<Control>();
        private IWin32Window _shownOn;
        private string _shownText;
        private object _activeObject;
        private static ToolTipController _default;

        public ToolTipController()
        {
            _toolTip.Popup += ToolTip_Popup;
        }

        public ToolTipController(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The controller of controls that name none.</summary>
        public static ToolTipController DefaultController => _default ?? (_default = new ToolTipController());

        /// <summary>The font of the hint text, as measured by CalcSize handlers.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Milliseconds a hint stays.</summary>
        public int AutoPopDelay
        {
            get => _toolTip.AutoPopDelay;
            set => _toolTip.AutoPopDelay = value;
        }

        /// <summary>Milliseconds the pointer rests before a hint shows.</summary>
        public int InitialDelay
        {
            get => _toolTip.InitialDelay;
            set => _toolTip.InitialDelay = value;
        }

        /// <summary>Shows the hint as a balloon.</summary>
        public bool ShowBeak
        {
            get => _toolTip.IsBalloon;
            set => _toolTip.IsBalloon = value;
        }

        /// <summary>Kept; WinForms draws its own frame.</summary>
        public bool Rounded { get; set; }

        /// <summary>Kept; WinForms draws its own frame.</summary>
        public bool ShowShadow { get; set; }

        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipType ToolTipType { get; set; }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event ToolTipControllerCalcSizeEventHandler CalcSize;

        /// <summary>The icon shown beside hints over a control.</summary>
        public void SetToolTipIconType(Control control, ToolTipIconType type)
        {
            _icons[control] = type;
        }

        /// <summary>Shows a hint at the pointer.</summary>
        public void ShowHint(string toolTip)
        {
            var window = Form.ActiveForm;
            if (window != null)
                Show(toolTip, "", window, window.PointToClient(Cursor.Position + new Size(0, 20)));
        }

        /// <summary>Shows a hint beside a control: above or below it, at its left or right by the location.</summary>
        public void ShowHint(string toolTip, Control control, ToolTipLocation location)
        {
            var size = TextRenderer.MeasureText(toolTip ?? "", Appearance.Font);
            Point pos;
            switch (location)
            {
                case ToolTipLocation.RightTop: pos = new Point(control.Width, -size.Height); break;
                case ToolTipLocation.LeftBottom: pos = new Point(-size.Width, control.Height); break;
                default: pos = new Point(control.Width, control.Height); break;
            }
            Show(toolTip, "", control, pos);
        }

        /// <summary>Shows a hint with a title at a point on the screen.</summary>
        public void ShowHint(string toolTip, string toolTipTitle, ToolTipLocation location, Point screenPosition)
        {
            var window = Form.ActiveForm;
            if (window != null)
                Show(toolTip, toolTipTitle, window, window.PointToClient(screenPosition));
        }

        /// <summary>Shows a super tool tip beside a control.</summary>
        public void ShowHint(ToolTipControllerShowEventArgs e, Control control)
        {
            string title = "";
            var text = e.SuperTip?.GetText(out title) ?? "";
            var size = TextRenderer.MeasureText(text, Appearance.Font);
            var pos = e.ToolTipLocation == ToolTipLocation.LeftBottom ? new Point(control.Width - size.Width, control.Height) : new Point(0, control.Height);
            Show(text, title, control, pos);
        }

        public void HideHint()
        {
            if (_shownOn != null)
                _toolTip.Hide(_shownOn);
            _shownOn = null;
            _activeObject = null;
        }

        /// <summary>Asks GetActiveObjectInfo while the mouse moves over the control or its children.</summary>
        internal void Attach(Control control)
        {
            if (!_attached.Add(control))
                return;
            Hook(control, control);
        }

        private void Hook(Control owner, Control control)
        {
            control.MouseMove += (sender, e) => OnMouseMove(owner, owner.PointToClient(control.PointToScreen(e.Location)));
            control.MouseLeave += (sender, e) => HideHint();
            control.ControlAdded += (sender, e) => Hook(owner, e.Control);
            foreach (Control child in control.Controls)
                Hook(owner, child);
        }

        private void OnMouseMove(Control control, Point position)
        {
            if (GetActiveObjectInfo == null || !_attached.Contains(control))
                return;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            GetActiveObjectInfo(this, args);
            if (args.Info == null)
            {
                HideHint();
                return;
            }
            if (Equals(args.Info.Object, _activeObject) && _shownOn == control)
                return;
            Show(args.Info.ShownText, "", control, new Point(position.X, position.Y + 20), args.Info.IconType);
            _activeObject = args.Info.Object;
        }

        private void Show(string text, string title, IWin32Window window, Point pos, ToolTipIconType iconType = ToolTipIconType.None)
        {
            HideHint();
            _toolTip.ToolTipTitle = title ?? "";
            if (iconType == ToolTipIconType.None && window is Control control && _icons.TryGetValue(control, out var icon))
                iconType = icon;
            _toolTip.ToolTipIcon = ToToolTipIcon(iconType);
            _shownText = text ?? "";
            _shownOn = window;
            _toolTip.Show(_shownText, window, pos, AutoPopDelay > 0 ? AutoPopDelay : 5000);
        }

        private void ToolTip_Popup(object sender, PopupEventArgs e)
        {
            if (CalcSize == null)
                return;
            var args = new ToolTipControllerCalcSizeEventArgs(_shownText, e.ToolTipSize);
            CalcSize(this, args);
            e.ToolTipSize = args.Size;
        }

        private static ToolTipIcon ToToolTipIcon(ToolTipIconType type)
        {
            switch (type)
            {
                case ToolTipIconType.Error: return ToolTipIcon.Error;
                case ToolTipIconType.Exclamation: return ToolTipIcon.Warning;
                case ToolTipIconType.Information: return ToolTipIcon.Info;
                default: return ToolTipIcon.None;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
