// A screen the Standardization tab opens is a first-commit class whose files join the build with another
// issue: ApplicationSettingsForm (ApplicationSettingsGui/ApplicationSettingsForm*.cs, issue 21). Until then it
// is declared here, plainly; the declaration goes when its file comes in.

namespace gardelio.ApplicationSettingsGui
{
    /// <summary>The application's settings; the tab opens it when the address-data folders are missing.</summary>
    public class ApplicationSettingsForm : DevExpress.XtraEditors.XtraForm
    {
        public ApplicationSettingsForm(bool showAll)
        {
            Text = "Settings";
        }
    }
}
