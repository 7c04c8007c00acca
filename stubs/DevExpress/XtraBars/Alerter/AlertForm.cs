// Stand-in for the DevExpress WinForms suite (not served by any registry): the window of one alert,
// a small tool window that does not take the focus: the alert's caption is its title, its image
// and text are under it, and the alert control's buttons follow the text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertFormCore : Form
    {
        protected AlertFormCore()
        {
        }

        /// <summary>The buttons of the alert's control.</summary>
        public AlertButtonCollection Buttons { get; protected set; } = new AlertButtonCollection();

        protected override bool ShowWithoutActivation => true;
    }

    public class AlertForm : AlertFormCore
    {
        private const int FormWidth = 320;
        private const int ButtonSize = 28;

        private readonly AlertControl _control;
        private readonly ToolTip _toolTip = new ToolTip();

        internal AlertForm(AlertControl control, AlertInfo info)
        {
            _control = control;
            Buttons = control.Buttons;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            ControlBox = control.ShowCloseButton;
            Text = info.Caption;
            ClientSize = new Size(FormWidth, 60);
            Click += (sender, e) => control.RaiseAlertClick(this, info);

            var textLeft = 8;
            if (info.Image != null)
            {
                var picture = new PictureBox { Image = info.Image, SizeMode = PictureBoxSizeMode.AutoSize, Location = new Point(8, 8) };
                picture.Click += (sender, e) => control.RaiseAlertClick(this, info);
                Controls.Add(picture);
                textLeft = picture.Right + 8;
            }
            var textLabel = new Label { Text = info.Text, Location = new Point(textLeft, 8), UseMnemonic = false };
            var textSize = new Size(FormWidth - textLeft - 8, 40);
            if (control.AutoHeight)
                textSize.Height = Math.Max(16, TextRenderer.MeasureText(info.Text ?? "", textLabel.Font, new Size(textSize.Width, int.MaxValue), TextFormatFlags.WordBreak).Height);
            textLabel.Size = textSize;
            textLabel.Click += (sender, e) => control.RaiseAlertClick(this, info);
            Controls.Add(textLabel);

            var x = textLeft;
            var y = textLabel.Bottom + 8;
            foreach (var alertButton in control.Buttons)
            {
                var button = new Button { FlatStyle = FlatStyle.Flat, Bounds = new Rectangle(x, y, ButtonSize, ButtonSize) };
                button.FlatAppearance.BorderSize = 0;
                ShowButton(button, alertButton);
                button.Click += (sender, e) => control.RaiseButtonClick(this, alertButton, info);
                EventHandler changed = (sender, e) => ShowButton(button, alertButton);
                alertButton.Changed += changed;
                FormClosed += (sender, e) => alertButton.Changed -= changed;
                Controls.Add(button);
                x += ButtonSize + 4;
            }
            var bottom = control.Buttons.Count > 0 ? y + ButtonSize : textLabel.Bottom;
            if (info.Image != null)
                bottom = Math.Max(bottom, 8 + info.Image.Height);
            ClientSize = new Size(FormWidth, bottom + 8);
        }

        private void ShowButton(Button button, AlertButton alertButton)
        {
            button.Image = alertButton.Image;
            button.Visible = alertButton.Visible;
            _toolTip.SetToolTip(button, alertButton.Hint);
        }

        /// <summary>The alert control's FormClosing may keep the alert open.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && _control.RaiseFormClosing())
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
