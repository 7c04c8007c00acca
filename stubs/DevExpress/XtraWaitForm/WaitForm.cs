// Stand-in for the DevExpress WinForms suite (not served by any registry): the base of wait forms
// shown by SplashScreenManager, and the animated panel they show.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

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
    /// A caption over a description beside a marquee bar.
    /// </summary>
    public class ProgressPanel : Panel
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24 };
        private readonly Label _description = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };
        private readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee, Height = 8 };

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

        public string Caption
        {
            get => _caption.Text;
            set
            {
                _caption.Text = value;
                _caption.Font = AppearanceCaption.GetFont(Font);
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
