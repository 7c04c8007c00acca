// Two screens the Standardization tab opens are first-commit classes whose files join the build with
// other issues: TransformationWaitForm (declared in AddressVerificationGUI/UserControl1.Designer.cs,
// issue 16).
// Until then they are declared here, plainly; each declaration goes when its file comes in.

namespace gardelio.AddressVerificationGUI
{
    /// <summary>The wait form shown while the Standardization tab rebuilds its previews.</summary>
    public class TransformationWaitForm : DevExpress.XtraWaitForm.WaitForm
    {
    }
}
