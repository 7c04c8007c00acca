/*
 * Customizes a DevExpress wizard so its Aero style gets a reshaped layout, back-button behaviour
 * and title drawing. The control swaps in its own view info and painter. The view info uses the
 * custom Aero model only for the Aero style, and after the base sets button state it reads private
 * fields by reflection to show the back button only past the first page. The Aero model widens the
 * content area, returns empty bounds for the header title and back button, and puts the back
 * button left of next. The painter draws the title as glowing text under desktop composition, or
 * as plain centred text otherwise.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;

namespace gardelio.ImportSourcesWizard.Controls
{
    internal class ImportSourcesWizardControl : WizardControl
    {
        public ImportSourcesWizardControl()
        {

        }

        /// <summary>
        /// Exposes the protected DesignMode flag so the painter can fall back to plain title text
        /// in the designer.
        /// </summary>
        internal bool IsDesignMode
        {
            get { return DesignMode; }
        }

        /// <summary>
        /// The base control calls this to build its layout object, so every layout decision goes
        /// through the custom view info below.
        /// </summary>
        protected override WizardViewInfo CreateViewInfo()
        {
            return new CustomWizardViewInfo(this);
        }

        protected override WizardPainter CreatePainter()
        {
            return new MyWizardPainter();
        }
    }

    internal class CustomWizardViewInfo : WizardViewInfo
    {
        public CustomWizardViewInfo(ImportSourcesWizardControl control) : base(control)
        {

        }

        protected override WizardViewInfo.WizardModelBase CreateWizardModelCore(WizardStyle style)
        {
            // Only the Aero style gets the custom model; every other style keeps the base model
            // unchanged.
            if (style == WizardStyle.WizardAero)
                return new CustomWizardAeroModel(this);

            return base.CreateWizardModelCore(style);
        }

        protected override void UpdateButtonsState()
        {
            // The base runs first, so the back-button visibility and enabled values set below
            // override whatever it chose.
            base.UpdateButtonsState();

            // The field is private, so it is read by reflection; if the name is not found,
            // GetField returns null, ?. yields null, and the base state is left as is.
            var prevButtonInfo = (ButtonInfo)typeof(WizardViewInfo)
                .GetField("prevButtonInfo",System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(this);
            if (prevButtonInfo == null) return;

            prevButtonInfo.Visible = WizardControl.SelectedPageIndex > 0;
            var prevWizardButton = (WizardButton)typeof(ButtonInfo)
                .GetField("button",System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(prevButtonInfo);
            if (prevWizardButton != null)
                prevWizardButton.Enabled = (WizardControl.SelectedPageIndex > 0) && SelectedPage.AllowBack;

        }

        internal ImportSourcesWizardControl GetOwnerInternal()
        {
            return (ImportSourcesWizardControl)WizardControl;
        }

        /// <summary>
        /// Glass drawing needs Vista or later with composition on, and a top-level, non-MDI parent
        /// Form that has a border and a control box; a skinned XtraForm is excluded too.
        /// </summary>
        internal bool IsAeroEnabled()
        {
            if (!NativeVista.IsVista || !NativeVista.IsCompositionEnabled()) return false;

            var form = WizardControl.Parent as Form;
            if (form == null || form.IsMdiChild || form.FormBorderStyle == FormBorderStyle.None || !form.ControlBox)
                return false;


            var xform = form as XtraForm;
            if (xform != null && GetAllowFormSkin(xform))
                return false;

            return true;
        }

        bool GetAllowFormSkin(XtraForm form)
        {
            // Prefers the form's non-public GetAllowSkin; if it is absent, falls back to the
            // form's own flag combined with the global SkinManager switch.
            var getAllowSkinMI = form.GetType().GetMethod("GetAllowSkin",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (getAllowSkinMI != null)
                return (bool) getAllowSkinMI.Invoke(form, null);
            else
                return form.AllowFormSkin && SkinManager.AllowFormSkins;
        }
    }


    internal class CustomWizardAeroModel : WizardViewInfo.WizardAeroModel
    {
        public CustomWizardAeroModel(CustomWizardViewInfo v) : base(v)
        {

        }

        public override Rectangle GetContentBounds()
        {
            // Example: base X=100, Width=400, Height=300 becomes X=62, Width=460, Height=319, so
            // the area reaches 38 px further left and 22 px further right.
            var r = base.GetContentBounds();
            r.X -= 38;
            r.Width += 60;
            r.Height += 19;
            return r;
        }

        public override Rectangle GetHeaderTitleBounds(BaseWizardPage page)
        {
            return Rectangle.Empty;
        }

        public override Rectangle GetBackButtonBounds()
        {
            return Rectangle.Empty;
        }

        public override void UpdateButtonsLocation()
        {
            // The base places all buttons first; only the back button is moved afterwards.
            base.UpdateButtonsLocation();  

            var prevButtonInfo = (ButtonInfo)typeof(WizardViewInfo)
                .GetField("prevButtonInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(ViewInfo);
            var nextButtonInfo = (ButtonInfo)typeof(WizardViewInfo)
                .GetField("nextButtonInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(ViewInfo);

            if (prevButtonInfo != null && nextButtonInfo != null)
                prevButtonInfo.Location = new Point(nextButtonInfo.Location.X - prevButtonInfo.Size.Width - 4,
                    GetCommandButtonTopLocation(prevButtonInfo));
        }



        int GetCommandButtonTopLocation(ButtonInfo button)
        {
            // Centres the button 22 px above the client bottom; a bottom of 400 and a height of 23
            // give 400-22-11=367, using integer division.
            int y = ((CustomWizardViewInfo)ViewInfo).GetOwnerInternal().ClientRectangle.Bottom - 22 - button.Size.Height / 2;
            return y;
        }
    }



    public class MyWizardPainter : WizardPainter
    {
        /// <summary>
        /// Returns the Aero client painter for every wizard style.
        /// </summary>
        protected override WizardClientPainterBase CreateClientPainter(WizardViewInfo viewInfo)
        {
            return new MyWizardAeroClientPainter(viewInfo);
        }
    }



    public class MyWizardAeroClientPainter : WizardAeroClientPainter
    {
        public MyWizardAeroClientPainter(WizardViewInfo viewInfo) : base(viewInfo)
        {
        }

        protected override void DrawTitleBarTitleText(DevExpress.Utils.Drawing.GraphicsInfoArgs e)
        {
            var appearance = ViewInfo.PaintAppearance.AeroWizardTitle;
            // The title bounds shift depending on whether a title image is set.
            var r = Model.GetTitleBarTitleTextBounds(((CustomWizardViewInfo) ViewInfo).GetOwnerInternal().TitleImage != null);
            // Glowing text needs composition, so the designer and non-glass cases draw plain text.
            if (((CustomWizardViewInfo) ViewInfo).IsAeroEnabled() && !((CustomWizardViewInfo)ViewInfo).GetOwnerInternal().IsDesignMode)
            {
                NativeVista.DrawGlowingText(e.Graphics, ((CustomWizardViewInfo) ViewInfo).GetOwnerInternal().Text, appearance.Font, r,
                    appearance.ForeColor, GetTextFormatFlags(appearance));

            }
            else
            {
                DrawSimpleText(e.Cache, appearance, ((CustomWizardViewInfo) ViewInfo).GetOwnerInternal().Text, r);
            }
        }

        void DrawSimpleText(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.Utils.AppearanceObject appearance, string text, Rectangle textRect)
        {
            // The using block disposes the cloned format after drawing.
            using (var sf = GetSimpleTextStringFormat(appearance))
            {
                appearance.DrawString(cache, text, textRect, sf);
            }
        }

        StringFormat GetSimpleTextStringFormat(DevExpress.Utils.AppearanceObject appearance)
        {
            // Cloning keeps the appearance's own format unchanged by the settings below.
            var sf = (StringFormat) appearance.GetStringFormat().Clone();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.NoWrap;
            sf.Trimming = StringTrimming.None;
            return sf;
        }

        TextFormatFlags GetTextFormatFlags(DevExpress.Utils.AppearanceObject appearance)
        {
            // NoPrefix shows '&' literally rather than as a mnemonic underline.
            var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix |
                        TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
            return flags;
        }
    }
}
