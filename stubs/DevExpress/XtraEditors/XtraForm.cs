// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinnable form is a
// plain WinForms form; its appearance's fore colour, when used, is the form's. Its skin settings are
// kept (it draws WinForms' own title bar and border).
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>The effect drawn around a skinned form's border (the stand-in draws WinForms' border).</summary>
    public enum FormBorderEffect { Default, None, Shadow }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public FormBorderEffect FormBorderEffect { get; set; }

        /// <summary>Whether the title bar and border would be drawn with the skin, kept.</summary>
        public bool AllowFormSkin { get; set; } = true;

        public UserLookAndFeel LookAndFeel { get; }

        public XtraForm()
        {
            LookAndFeel = new UserLookAndFeel(this);
        }

        public override Color ForeColor
        {
            get => Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty ? Appearance.ForeColor : base.ForeColor;
            set => base.ForeColor = value;
        }

        /// <summary>
        /// Mono raises Load while it creates the window, before the form notes the thread that owns
        /// it; until then InvokeRequired is false on every thread, and a worker started in Load would
        /// change the window from its own thread. The owning thread is noted before Load is raised.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            typeof(Control).GetField("creator_thread", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(this, Thread.CurrentThread);
            base.OnLoad(e);
        }

        /// <summary>
        /// Under Mono, ShowDialog disables every open form, the dialog itself too when it was shown
        /// and hidden before; disabled, it would ignore its closing and never return. It is enabled
        /// again as it shows.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && Modal && !Enabled)
                Enabled = true;
        }
    }
}
