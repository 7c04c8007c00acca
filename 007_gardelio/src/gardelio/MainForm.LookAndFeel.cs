using DevExpress.LookAndFeel;

namespace gardelio
{
    // The main window is not built yet (MainForm.cs creates every tab control, which come first);
    // until it is, its shared look and feel, which the connector dialogs follow and which MainForm's
    // constructor sets, is declared here. This file goes when MainForm.cs joins the build.
    internal partial class MainForm
    {
        public static UserLookAndFeel GlobalLookAndFeel;
    }
}
