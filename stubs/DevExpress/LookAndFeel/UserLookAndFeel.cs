// Stand-in for the DevExpress WinForms suite (not served by any registry): skin settings of a
// control or editor, kept as plain properties (the stand-in draws with WinForms' own look).
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Office2003, Skin }

    public class UserLookAndFeel
    {
        private static UserLookAndFeel _default;

        /// <summary>The application's settings, which the settings of a control follow while UseDefaultLookAndFeel is on.</summary>
        public static UserLookAndFeel Default => _default ?? (_default = new UserLookAndFeel { UseDefaultLookAndFeel = false });

        public UserLookAndFeel()
        {
        }

        public UserLookAndFeel(Control ownerControl)
        {
            OwnerControl = ownerControl;
        }

        /// <summary>The control whose settings these are; null for the application's and an editor's properties'.</summary>
        public Control OwnerControl { get; }

        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }

        /// <summary>The settings in force: the application's while UseDefaultLookAndFeel is on, else these.</summary>
        public UserLookAndFeel ActiveLookAndFeel => UseDefaultLookAndFeel && this != Default ? Default : this;

        /// <summary>Takes another's settings.</summary>
        public void Assign(UserLookAndFeel source)
        {
            UseDefaultLookAndFeel = source.UseDefaultLookAndFeel;
            SkinName = source.SkinName;
            Style = source.Style;
        }
    }

    /// <summary>The component a form keeps for the application's look and feel.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}
