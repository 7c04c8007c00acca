using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using PatternBuilder.BusinessLayer.Services;
using PatternBuilder.Core.Extensions;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.RegularExpressions
{
    /// <summary>
    /// Creates or edits a simple pattern: its name, category, expression, an example it matches
    /// and a description. The fields are read from Regexp when it is set and written back to it
    /// only on OK, after the checks: a name no other pattern has, a valid expression, and an
    /// example that the expression matches. With ManualUserExpression off the expression is shown
    /// but not typed (it is built elsewhere).
    /// </summary>
    public partial class RegexpCreateDialog : PatternBuilder.Dialogs.BaseDialog
    {
        private Regexp regexp;

        public RegexpCreateDialog()
        {
            InitializeComponent();
            OkButton.Click += OkButton_Click;
        }

        public bool ManualUserExpression
        {
            get { return !expressionTextEdit.Properties.ReadOnly; }
            set { expressionTextEdit.Properties.ReadOnly = !value; }
        }

        public Regexp Regexp
        {
            get { return regexp; }
            set
            {
                regexp = value;
                nameTextEdit.Text = value?.Name ?? string.Empty;
                categoryTextEdit.Text = value?.CategoryName ?? string.Empty;
                expressionTextEdit.Text = value?.Expression ?? string.Empty;
                exampleTextEdit.Text = value?.MatchExample ?? string.Empty;
                descriptionTextEdit.Text = value?.Description ?? string.Empty;
            }
        }

        /// <summary>
        /// The first problem of the typed fields, with the field it is in; null when there is
        /// none.
        /// </summary>
        private string CheckFields(out Control field)
        {
            string name = nameTextEdit.Text.Trim();
            field = nameTextEdit;
            if (name.Length == 0)
            {
                return "Enter a name for the pattern.";
            }

            using (IRegexpService service = ServiceFactory.CreateRegexpService(false))
            {
                if (service.ExistsAnotherRegexpWithName(name, regexp?.Id ?? Guid.Empty))
                {
                    return "Another pattern is named '" + name + "'.";
                }
            }

            field = expressionTextEdit;
            if (!expressionTextEdit.Text.IsValidRegex())
            {
                return "The expression is not a valid regular expression.";
            }

            field = exampleTextEdit;
            if (exampleTextEdit.Text.Length > 0 &&
                !System.Text.RegularExpressions.Regex.IsMatch(exampleTextEdit.Text, expressionTextEdit.Text))
            {
                return "The expression does not match the example.";
            }

            return null;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            ErrorProvider.ClearErrors();
            string error = CheckFields(out Control field);
            if (error != null)
            {
                ErrorProvider.SetError(field, error, ErrorType.Critical);
                DialogResult = DialogResult.None;
                return;
            }

            if (regexp == null)
            {
                regexp = new Regexp { ShowInUi = true, UseForMatch = true };
            }

            regexp.Name = nameTextEdit.Text.Trim();
            regexp.Alias = string.IsNullOrEmpty(regexp.Alias) ? regexp.Name : regexp.Alias;
            regexp.CategoryName = categoryTextEdit.Text.Trim().Length == 0 ? RegexpHelper.EmptyCategory : categoryTextEdit.Text.Trim();
            regexp.Expression = expressionTextEdit.Text;
            regexp.MatchExample = exampleTextEdit.Text;
            regexp.Description = descriptionTextEdit.Text;
        }
    }
}
