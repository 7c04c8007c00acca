// Stand-in for the DevExpress WinForms suite (not served by any registry): the base of wait forms
// shown by SplashScreenManager, and the animated panel they show.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public string Caption { get; private set; }

        public string Description { get; private set; }

        public virtual void SetCaption(string caption)
        {
            Caption = caption;
        }

        public virtual void SetDescription(string description)
        {
            Description = description;
        }

        public virtual void ProcessCommand(Enum cmd, object arg)
        {
        }
    }

    /// <summary>
    /// A caption over a description beside a marquee bar, on the appearance's background colour
    /// when that is used.
    /// </summary>
    public class ProgressPanel : Panel
    {
        private BorderStyles _borderStyle;

        private readonly Label _caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = CaptionHeight };
        private readonly Label _description = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };
        private readonly MarqueeProgressBarControl _bar = new MarqueeProgressBarControl { Dock = DockStyle.Bottom, Height = 8 };

        public ProgressPanel()
        {
            Controls.Add(_bar);
            Controls.Add(_description);
            Controls.Add(_caption);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; }
        public int BarAnimationElementThickness { get; set; }
        public int ImageHorzOffset { get; set; }

        /// <summary>Kept; the stand-in's animation is a marquee bar of any kind.</summary>
        public WaitingAnimatorType WaitAnimationType { get; set; }

        public int RingAnimationDiameter { get; set; }

        /// <summary>Pixels between the caption and the description.</summary>
        public int CaptionToDescriptionDistance
        {
            get => _caption.Height - CaptionHeight;
            set => _caption.Height = CaptionHeight + value;
        }

        private const int CaptionHeight = 24;

        public new BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : value.ToWinForms();
            }
        }

        public override Color BackColor
        {
            get => Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty ? Appearance.BackColor : base.BackColor;
            set => base.BackColor = value;
        }

        public string Caption
        {
            get => _caption.Text;
            set
            {
                _caption.Text = value;
                _caption.Font = AppearanceCaption.GetFont(Font);
                if (AppearanceCaption.Options.UseForeColor && !AppearanceCaption.ForeColor.IsEmpty)
                    _caption.ForeColor = AppearanceCaption.ForeColor;
            }
        }

        public string Description
        {
            get => _description.Text;
            set
            {
                _description.Text = value;
                _description.Font = AppearanceDescription.GetFont(Font);
            }
        }
    }
}
