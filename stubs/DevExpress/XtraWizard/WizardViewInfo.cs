// Stand-in for the DevExpress WinForms suite (not served by any registry): where a wizard's parts
// go and how its header is drawn. The view info holds the command buttons' infos and a model
// chosen by the wizard's style; the model gives the page's bounds, the title's bounds and the
// buttons' places. The painter's client painter draws the header (the Aero style draws the
// wizard's Text in its title bar).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraWizard
{
    /// <summary>The looks a wizard paints with.</summary>
    public class WizardAppearance
    {
        public AppearanceObject AeroWizardTitle { get; } = new AppearanceObject { Font = new Font(Control.DefaultFont.FontFamily, 12f) };
    }

    public class WizardViewInfo
    {
        private const int CommandAreaHeight = 48;
        private const int ButtonGap = 8;

        private readonly ButtonInfo prevButtonInfo;
        private readonly ButtonInfo nextButtonInfo;
        private readonly ButtonInfo cancelButtonInfo;
        private readonly ButtonInfo finishButtonInfo;
        private WizardModelBase _model;

        public WizardViewInfo(WizardControl wizardControl)
        {
            WizardControl = wizardControl;
            prevButtonInfo = new ButtonInfo(wizardControl.PrevButton);
            nextButtonInfo = new ButtonInfo(wizardControl.NextButton);
            cancelButtonInfo = new ButtonInfo(wizardControl.CancelButton);
            finishButtonInfo = new ButtonInfo(wizardControl.FinishButton);
        }

        public WizardControl WizardControl { get; }

        public BaseWizardPage SelectedPage => WizardControl.SelectedPage;

        public WizardAppearance PaintAppearance { get; } = new WizardAppearance();

        /// <summary>The layout of the wizard's style.</summary>
        public WizardModelBase Model => _model ?? (_model = CreateWizardModelCore(WizardControl.WizardStyle));

        internal ButtonInfo PrevButtonInfo => prevButtonInfo;
        internal ButtonInfo NextButtonInfo => nextButtonInfo;
        internal ButtonInfo CancelButtonInfo => cancelButtonInfo;
        internal ButtonInfo FinishButtonInfo => finishButtonInfo;

        internal void ResetModel()
        {
            _model = null;
        }

        internal void UpdateButtons()
        {
            UpdateButtonsState();
        }

        protected virtual WizardModelBase CreateWizardModelCore(WizardStyle style)
        {
            return style == WizardStyle.WizardAero ? new WizardAeroModel(this) : (WizardModelBase)new Wizard97Model(this);
        }

        /// <summary>
        /// The buttons for the selected page: Back after the first page, Finish on the last page
        /// (or a completion page) and Next before it, Cancel always; each enabled as the page allows.
        /// </summary>
        protected virtual void UpdateButtonsState()
        {
            var page = SelectedPage;
            var index = WizardControl.SelectedPageIndex;
            var last = page is CompletionWizardPage || (index >= 0 && index == WizardControl.Pages.Count - 1);
            prevButtonInfo.Needed = index > 0;
            prevButtonInfo.Enabled = page != null && page.AllowBack;
            nextButtonInfo.Needed = page != null && !last;
            nextButtonInfo.Enabled = page != null && page.AllowNext;
            nextButtonInfo.Button.Text = WizardControl.NextText;
            finishButtonInfo.Needed = page != null && last;
            finishButtonInfo.Enabled = page != null && page.AllowFinish;
            cancelButtonInfo.Needed = true;
            cancelButtonInfo.Enabled = page == null || page.AllowCancel;
        }

        /// <summary>Where a style puts the wizard's parts.</summary>
        public abstract class WizardModelBase
        {
            protected WizardModelBase(WizardViewInfo viewInfo)
            {
                ViewInfo = viewInfo;
            }

            public WizardViewInfo ViewInfo { get; }

            protected Rectangle Client => ViewInfo.WizardControl.ClientRectangle;

            /// <summary>The height of the header above the page.</summary>
            protected virtual int HeaderHeight => 64;

            /// <summary>The width of the picture strip left of the page (on welcome and completion pages with an Image).</summary>
            protected int ImageStripWidth
            {
                get
                {
                    var wizard = ViewInfo.WizardControl;
                    var page = wizard.SelectedPage;
                    return wizard.Image != null && (page is WelcomeWizardPage || page is CompletionWizardPage) ? wizard.ImageWidth : 0;
                }
            }

            /// <summary>The bounds of the page shown.</summary>
            public virtual Rectangle GetContentBounds()
            {
                var client = Client;
                var left = ImageStripWidth;
                return new Rectangle(client.X + left + 12, client.Y + HeaderHeight + 8, System.Math.Max(0, client.Width - left - 24),
                    System.Math.Max(0, client.Height - HeaderHeight - CommandAreaHeight - 16));
            }

            /// <summary>The bounds of a page's title in the header; empty shows no title.</summary>
            public virtual Rectangle GetHeaderTitleBounds(BaseWizardPage page)
            {
                var client = Client;
                var left = ImageStripWidth;
                return new Rectangle(client.X + left + 16, client.Y + 10, System.Math.Max(0, client.Width - left - 32), 22);
            }

            /// <summary>The bounds of a back button in the title bar; empty where the style has none.</summary>
            public virtual Rectangle GetBackButtonBounds()
            {
                return Rectangle.Empty;
            }

            /// <summary>The bounds of the wizard's Text in the title bar.</summary>
            public virtual Rectangle GetTitleBarTitleTextBounds(bool hasImage)
            {
                var back = GetBackButtonBounds();
                var left = (back.IsEmpty ? 8 : back.Right + 4) + (hasImage ? 24 : 0);
                return new Rectangle(Client.X + left, Client.Y, System.Math.Max(0, Client.Width - left - 8), 40);
            }

            /// <summary>Puts Cancel at the bottom right, Next and Finish left of it and Back left of them.</summary>
            public virtual void UpdateButtonsLocation()
            {
                var client = Client;
                var size = ViewInfo.cancelButtonInfo.Size;
                var top = client.Bottom - CommandAreaHeight / 2 - size.Height / 2;
                var x = client.Right - 12 - size.Width;
                ViewInfo.cancelButtonInfo.Location = new Point(x, top);
                x -= ButtonGap + ViewInfo.nextButtonInfo.Size.Width;
                ViewInfo.nextButtonInfo.Location = new Point(x, top);
                ViewInfo.finishButtonInfo.Location = new Point(x, top);
                var back = GetBackButtonBounds();
                if (back.IsEmpty)
                    ViewInfo.prevButtonInfo.Location = new Point(x - ViewInfo.prevButtonInfo.Size.Width, top);
                else
                {
                    ViewInfo.prevButtonInfo.Location = back.Location;
                    ViewInfo.prevButtonInfo.Size = back.Size;
                }
            }
        }

        /// <summary>The classic layout: a header with the page's title, the page, the buttons.</summary>
        public class Wizard97Model : WizardModelBase
        {
            public Wizard97Model(WizardViewInfo viewInfo) : base(viewInfo)
            {
            }
        }

        /// <summary>The Aero layout: a title bar with a back button and the wizard's Text, then the page's title, the page, the buttons.</summary>
        public class WizardAeroModel : WizardModelBase
        {
            public WizardAeroModel(WizardViewInfo viewInfo) : base(viewInfo)
            {
            }

            protected override int HeaderHeight => 84;

            public override Rectangle GetHeaderTitleBounds(BaseWizardPage page)
            {
                var client = Client;
                return new Rectangle(client.X + 38, client.Y + 46, System.Math.Max(0, client.Width - 50), 26);
            }

            public override Rectangle GetBackButtonBounds()
            {
                return new Rectangle(Client.X + 4, Client.Y + 6, 30, 28);
            }
        }
    }

    /// <summary>Draws a wizard: each time, through the client painter it makes for the view info.</summary>
    public class WizardPainter
    {
        protected virtual WizardClientPainterBase CreateClientPainter(WizardViewInfo viewInfo)
        {
            return viewInfo.WizardControl.WizardStyle == WizardStyle.WizardAero ? new WizardAeroClientPainter(viewInfo) : new WizardClientPainterBase(viewInfo);
        }

        internal void Draw(GraphicsInfoArgs e, WizardViewInfo viewInfo)
        {
            CreateClientPainter(viewInfo).Draw(e);
        }
    }

    /// <summary>Draws the header: the picture strip, the page's title and description, and the line above the buttons.</summary>
    public class WizardClientPainterBase
    {
        public WizardClientPainterBase(WizardViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
        }

        public WizardViewInfo ViewInfo { get; }

        public WizardViewInfo.WizardModelBase Model => ViewInfo.Model;

        internal void Draw(GraphicsInfoArgs e)
        {
            DrawContent(e);
        }

        protected virtual void DrawContent(GraphicsInfoArgs e)
        {
            var wizard = ViewInfo.WizardControl;
            var page = wizard.SelectedPage;
            var client = wizard.ClientRectangle;
            var content = Model.GetContentBounds();
            if (wizard.Image != null && (page is WelcomeWizardPage || page is CompletionWizardPage) && wizard.ImageWidth > 0)
                e.Graphics.DrawImage(wizard.Image, new Rectangle(client.X, client.Y, wizard.ImageWidth, client.Height - 48));
            var title = page == null ? Rectangle.Empty : Model.GetHeaderTitleBounds(page);
            if (!title.IsEmpty)
            {
                using (var bold = new Font(wizard.Font, FontStyle.Bold))
                    TextRenderer.DrawText(e.Graphics, page.Text ?? "", bold, title, wizard.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                if (!string.IsNullOrEmpty(page.DescriptionText))
                {
                    var description = new Rectangle(title.X + 8, title.Bottom, title.Width - 8, System.Math.Max(0, content.Top - title.Bottom - 4));
                    TextRenderer.DrawText(e.Graphics, page.DescriptionText, wizard.Font, description, wizard.ForeColor, TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
                }
            }
            using (var line = new Pen(SystemColors.ControlDark))
            {
                if (content.Top > 2)
                    e.Graphics.DrawLine(line, client.X, content.Top - 4, client.Right, content.Top - 4);
                e.Graphics.DrawLine(line, client.X, client.Bottom - 48, client.Right, client.Bottom - 48);
            }
        }
    }

    /// <summary>Draws the Aero header: the wizard's Text in the title bar, then the page's title.</summary>
    public class WizardAeroClientPainter : WizardClientPainterBase
    {
        public WizardAeroClientPainter(WizardViewInfo viewInfo) : base(viewInfo)
        {
        }

        protected override void DrawContent(GraphicsInfoArgs e)
        {
            DrawTitleBarTitleText(e);
            base.DrawContent(e);
        }

        protected virtual void DrawTitleBarTitleText(GraphicsInfoArgs e)
        {
            var wizard = ViewInfo.WizardControl;
            var bounds = Model.GetTitleBarTitleTextBounds(wizard.TitleImage != null);
            if (wizard.TitleImage != null)
                e.Graphics.DrawImage(wizard.TitleImage, new Rectangle(bounds.X - 24, bounds.Y + (bounds.Height - 16) / 2, 16, 16));
            ViewInfo.PaintAppearance.AeroWizardTitle.DrawString(e.Cache, wizard.Text, bounds);
        }
    }
}
