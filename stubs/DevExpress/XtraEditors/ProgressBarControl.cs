// Stand-in for the DevExpress WinForms suite (not served by any registry): the progress bars are
// WinForms progress bars; the determinate one runs from 0 to its properties' Maximum (100 unless set) and draws its title (the value, formatted
// by its properties and its CustomDisplayText handlers) over the bar, the marquee one is the WinForms marquee.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors
{
    public class ProgressBarControl : ProgressBar
    {
        private const int WM_PAINT = 0x000F;
        private object _editValue;

        public ProgressBarControl()
        {
            Minimum = 0;
            Maximum = 100;
            Properties.PropertiesChanged += (sender, e) => ApplyRange();
        }

        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();

        /// <summary>The menu manager that would show the control's context menu, kept.</summary>
        public IDXMenuManager MenuManager { get; set; }

        /// <summary>The font of the title, when no font of its own is set.</summary>
        public StyleController StyleController { get; set; }

        /// <summary>Kept; the stand-in shows no progress on the task bar.</summary>
        public bool ShowProgressInTaskBar { get; set; }

        /// <summary>Raised before the title is drawn; a handler may change the text.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>The bar's position within the range; a value out of it is taken as the nearest end.</summary>
        public int Position
        {
            get => Value;
            set
            {
                value = Math.Max(Minimum, Math.Min(Maximum, value));
                _editValue = value;
                if (Value != value)
                    Value = value;
                Invalidate();
            }
        }

        /// <summary>The value shown: a number that sets Position (rounded down); the title shows the number as given.</summary>
        public object EditValue
        {
            get => _editValue ?? Position;
            set
            {
                var number = value == null || value is DBNull ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
                Position = double.IsNaN(number) ? Minimum : (int)Math.Max(Minimum, Math.Min(Maximum, number));
                _editValue = value;
            }
        }

        private void ApplyRange()
        {
            var maximum = Math.Max(0, Properties.Maximum);
            if (Value > maximum)
                Value = maximum;
            Maximum = maximum;
        }

        /// <summary>The title: EditValue by the display format, or else the position as a percentage, as CustomDisplayText leaves it.</summary>
        internal string DisplayText
        {
            get
            {
                var text = Properties.DisplayFormat.Format(EditValue) ?? Position.ToString(CultureInfo.CurrentCulture) + "%";
                if (CustomDisplayText == null)
                    return text;
                var args = new CustomDisplayTextEventArgs(EditValue, text);
                CustomDisplayText(this, args);
                return args.DisplayText;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && Properties.ShowTitle && IsHandleCreated && Width > 0 && Height > 0)
            {
                using (var graphics = CreateGraphics())
                {
                    var font = StyleController != null && StyleController.Appearance.IsFontSet ? StyleController.Appearance.GetFont(Font) : Font;
                    TextRenderer.DrawText(graphics, DisplayText, font, ClientRectangle, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
                }
            }
        }
    }

    /// <summary>A bar whose block runs along it: the WinForms marquee style (Mono runs it once visual styles are enabled).</summary>
    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
        }

        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();
    }
}
