// Stand-in for the DevExpress WinForms suite (not served by any registry): the alert control shows
// each alert as a small window at the bottom of the screen (AlertForm) with the alert's image,
// caption and text and a button for each of the control's buttons. A click on the window raises
// AlertClick, a click on a button ButtonClick; FormClosing may keep the window open.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>The corner of the screen's working area where alerts appear.</summary>
    public enum AlertFormLocation { BottomRight, BottomLeft }

    /// <summary>How an alert appears, kept (the stand-in shows it at once).</summary>
    public enum AlertFormShowingEffect { Default, SlideHorizontal }

    public class AlertInfo
    {
        public AlertInfo(string caption, string text)
        {
            Caption = caption;
            Text = text;
        }

        public string Caption { get; }

        public string Text { get; }

        public Image Image { get; set; }

        public object Tag { get; set; }
    }

    public class AlertButton
    {
        private string _hint;
        private Image _image;
        private bool _visible = true;

        public string Name { get; set; }

        /// <summary>The tooltip of the button.</summary>
        public string Hint
        {
            get => _hint;
            set { _hint = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public Image Image
        {
            get => _image;
            set { _image = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>Hides or shows the button, also on alerts already shown.</summary>
        public bool Visible
        {
            get => _visible;
            set { _visible = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        internal event EventHandler Changed;
    }

    public class AlertButtonCollection : Collection<AlertButton>
    {
    }

    public class AlertFormEventArgs : EventArgs
    {
        public AlertFormEventArgs(AlertFormCore alertForm)
        {
            AlertForm = alertForm;
        }

        public AlertFormCore AlertForm { get; }
    }

    public class AlertFormClosingEventArgs : CancelEventArgs
    {
    }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertFormCore alertForm, AlertInfo info)
        {
            AlertForm = alertForm;
            Info = info;
        }

        public AlertFormCore AlertForm { get; }

        public AlertInfo Info { get; }
    }

    public class AlertButtonClickEventArgs : EventArgs
    {
        public AlertButtonClickEventArgs(AlertFormCore alertForm, AlertButton button, AlertInfo info)
        {
            AlertForm = alertForm;
            Button = button;
            Info = info;
        }

        public AlertFormCore AlertForm { get; }

        public AlertButton Button { get; }

        public string ButtonName => Button.Name;

        public AlertInfo Info { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public delegate void AlertButtonClickEventHandler(object sender, AlertButtonClickEventArgs e);

    public class AlertControl : Component
    {
        private bool _showCloseButton = true;

        public AlertControl()
        {
        }

        public AlertControl(IContainer container)
        {
            container?.Add(this);
        }

        public AlertButtonCollection Buttons { get; } = new AlertButtonCollection();

        /// <summary>The alerts now shown, oldest first.</summary>
        public List<AlertForm> AlertFormList { get; } = new List<AlertForm>();

        /// <summary>The most alerts shown at once (0: any number); showing one more closes the oldest.</summary>
        public int FormMaxCount { get; set; }

        /// <summary>Milliseconds after which an alert closes itself (0: it stays until closed).</summary>
        public int AutoFormDelay { get; set; }

        /// <summary>The alert's height fits its text.</summary>
        public bool AutoHeight { get; set; }

        /// <summary>Whether alerts have a close button; a change shows on alerts already shown.</summary>
        public bool ShowCloseButton
        {
            get => _showCloseButton;
            set
            {
                _showCloseButton = value;
                foreach (var form in AlertFormList)
                    form.ControlBox = value;
            }
        }

        /// <summary>Whether a pin button is drawn and the alert is lit under the pointer, kept (the stand-in shows neither).</summary>
        public bool ShowPinButton { get; set; }
        public bool AllowHotTrack { get; set; }

        public AlertFormLocation FormLocation { get; set; }

        public AlertFormShowingEffect FormShowingEffect { get; set; }

        /// <summary>Skin settings, kept.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public event AlertClickEventHandler AlertClick;

        public event AlertButtonClickEventHandler ButtonClick;

        /// <summary>Raised when an alert's window is made, before it is shown.</summary>
        public event EventHandler<AlertFormEventArgs> BeforeFormShow;

        /// <summary>Raised before an alert closes; setting Cancel keeps it open.</summary>
        public event EventHandler<AlertFormClosingEventArgs> FormClosing;

        /// <summary>Shows the alert in a corner of the screen's working area, above the alerts already shown.</summary>
        public void Show(Form owner, AlertInfo info)
        {
            if (FormMaxCount > 0 && AlertFormList.Count >= FormMaxCount)
                AlertFormList[0].Close();
            var form = new AlertForm(this, info);
            BeforeFormShow?.Invoke(this, new AlertFormEventArgs(form));
            var area = (owner != null ? Screen.FromControl(owner) : Screen.PrimaryScreen).WorkingArea;
            var bottom = area.Bottom;
            foreach (var shown in AlertFormList)
                bottom = Math.Min(bottom, shown.Top);
            var left = FormLocation == AlertFormLocation.BottomLeft ? area.Left : area.Right - form.Width;
            form.Location = new Point(left, bottom - form.Height);
            AlertFormList.Add(form);
            form.FormClosed += (sender, e) => AlertFormList.Remove(form);
            if (AutoFormDelay > 0)
            {
                var timer = new Timer { Interval = AutoFormDelay };
                timer.Tick += (sender, e) =>
                {
                    timer.Dispose();
                    form.Close();
                };
                form.FormClosed += (sender, e) => timer.Dispose();
                timer.Start();
            }
            if (owner != null)
                form.Show(owner);
            else
                form.Show();
        }

        internal void RaiseAlertClick(AlertFormCore form, AlertInfo info)
        {
            AlertClick?.Invoke(this, new AlertClickEventArgs(form, info));
        }

        internal void RaiseButtonClick(AlertFormCore form, AlertButton button, AlertInfo info)
        {
            ButtonClick?.Invoke(this, new AlertButtonClickEventArgs(form, button, info));
        }

        /// <summary>Raises FormClosing; true when a handler keeps the alert open.</summary>
        internal bool RaiseFormClosing()
        {
            var args = new AlertFormClosingEventArgs();
            FormClosing?.Invoke(this, args);
            return args.Cancel;
        }
    }
}
