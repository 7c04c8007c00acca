/*
 * Wraps the regex output editor control in an OK/Cancel dialog and hands it the settings and
 * preview lines when the dialog is built.
 */
#region Using Directives

using System.Collections.Generic;
using System.Windows.Forms;
using gardelio.Forms;

#endregion

namespace gardelio.DataTransformationGUI
{
    public partial class EditRegexOutputDialog : OkCancelForm
    {
        public EditRegexOutputDialog(VelviNex.Transformation.Blocks.RegexBlock.RegexSettings regexSettings, List<string> preivewList)
        {
            InitializeComponent();
            // Init must come after InitializeComponent, because the control field is only created
            // there.
            EditRegexOutputControl.Init(regexSettings, preivewList);
        }

        private void EditRegexOutputDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // UpdateColumnsSettings runs only when the dialog closes with OK; Cancel or any other
            // result skips it.
            if (DialogResult == DialogResult.OK)
            {
                EditRegexOutputControl.UpdateColumnsSettings();
            }
        }
    }
}
