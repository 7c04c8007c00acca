// Stand-in for the DevExpress WinForms suite (not served by any registry): the pages of a wizard:
// panels with a title (Text) and what the wizard's buttons may do while the page is shown.
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public class BaseWizardPage : Panel
    {
        private bool _allowNext = true;
        private bool _allowBack = true;
        private bool _allowCancel = true;
        private bool _allowFinish = true;

        /// <summary>The wizard the page belongs to.</summary>
        internal WizardControl Wizard { get; set; }

        /// <summary>The text under the page's title.</summary>
        public string DescriptionText { get; set; }

        public bool AllowNext
        {
            get => _allowNext;
            set => SetAllow(ref _allowNext, value);
        }

        public bool AllowBack
        {
            get => _allowBack;
            set => SetAllow(ref _allowBack, value);
        }

        public bool AllowCancel
        {
            get => _allowCancel;
            set => SetAllow(ref _allowCancel, value);
        }

        public bool AllowFinish
        {
            get => _allowFinish;
            set => SetAllow(ref _allowFinish, value);
        }

        private void SetAllow(ref bool field, bool value)
        {
            field = value;
            Wizard?.PageStateChanged(this);
        }
    }

    /// <summary>An inner page: the header shows its title and description.</summary>
    public class WizardPage : BaseWizardPage
    {
    }

    /// <summary>The first page, shown beside the wizard's Image.</summary>
    public class WelcomeWizardPage : BaseWizardPage
    {
    }

    /// <summary>The last page, shown beside the wizard's Image; Finish takes the place of Next.</summary>
    public class CompletionWizardPage : BaseWizardPage
    {
    }
}
