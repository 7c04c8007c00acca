/*
 * Hosts a ProperCaseOptionsControl in an OK/Cancel dialog and exposes that control's options as
 * its own property.
 */
#region Using Directives

using System.Windows.Forms;
using VelviNex.Transformation.ProperCase;
using gardelio.Forms;

#endregion

namespace gardelio.DataTransformationGUI.ProperCase
{
    public partial class ProperCaseOptionsDialog : OkCancelForm
    {

        #region Public Properties

        /// <summary>
        /// Both accessors pass straight through to the embedded control, so assigning here rebinds
        /// its editors.
        /// </summary>
        public ProperCaseOptions Options
        {
            get
            {
                return CaseOptionsControl.Options;
            }
            set
            {
                CaseOptionsControl.Options = value;
            }
        }

        #endregion

        public ProperCaseOptionsDialog()
        {
            InitializeComponent();
        }
    }
}
