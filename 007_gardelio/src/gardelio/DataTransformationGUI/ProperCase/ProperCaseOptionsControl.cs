/*
 * Edits a ProperCaseOptions object with two-way binding. Assigning Options copies its values into
 * the editors, and each editor's change event writes its value straight back into that same
 * object. The constructor starts from options built on the application's proper-case storage path.
 * Because edits change the assigned instance in place, callers see them without a separate save
 * step.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using VelviNex.Transformation.ProperCase;

#endregion

namespace gardelio.DataTransformationGUI.ProperCase
{
    public partial class ProperCaseOptionsControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Public Properties

        private ProperCaseOptions _options;
        public ProperCaseOptions Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
                BindOptions();
            }
        }

        #endregion

        #region Constructors

        public ProperCaseOptionsControl()
        {
            InitializeComponent();
            _options = new ProperCaseOptions(App.Paths.ProperCaseStorage);
        }

        #endregion

        #region Private Methods

        private void BindOptions()
        {
            DelimitersTextEdit.Text = Options.Delimiters;
            IgnoreExceptionsCheckEdit.Checked = Options.IgnoreCaseOnExceptions;
            // The radio item index is used as the enum's integer value, so the item order 0 to 2
            // must match the ActionOnException values.
            ActionsRadioGroup.SelectedIndex = (int)Options.ActionOnException;
            ExceptionsMemoEdit.Lines = Options.Exceptions.ToArray();
        }
        #endregion
        #region Event Handlers

        private void DelimitersTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            Options.Delimiters = DelimitersTextEdit.Text;
        }

        private void IgnoreExceptionsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            Options.IgnoreCaseOnExceptions = IgnoreExceptionsCheckEdit.Checked;
        }

        private void ActionsRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            // Guards against an index with no matching enum value, for example -1 when no item is
            // selected; the previous action is then kept.
            if (Enum.IsDefined(typeof(ActionOnException), ActionsRadioGroup.SelectedIndex))
            {
                Options.ActionOnException = (ActionOnException)ActionsRadioGroup.SelectedIndex;
            }
        }

        private void ExceptionsMemoEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The whole list is rebuilt on every edit, so blank lines in the memo become empty
            // entries.
            Options.Exceptions.Clear();
            Options.Exceptions.AddRange(ExceptionsMemoEdit.Lines);
        }
        #endregion
    }
}
