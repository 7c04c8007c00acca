/*
 * Shows a reader configuration, a description of the input table and import issue text on three
 * tabs, and lets the user edit the select command through a separate dialog. AssignData must run
 * before the form loads, because the Load handler reads the details grid's selected object. On
 * load, the issues tab gets an icon based on whether issue text exists, and the SelectCmd row is
 * set up. If that row has text, it gets a button that opens the editor. Otherwise it is locked. An
 * accepted edit is written into the wrapped description and raises SelectCommandWasChanged for the
 * caller.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;

using gardelio.Data;
using gardelio.DataSources;
using gardelio.Properties;

namespace gardelio.DataSourcesGUI
{
    public partial class DataSourcePropertiesForm : XtraForm
    {
        /// <summary>
        /// Set to true after a non-empty select command is accepted from the editor dialog. Nothing
        /// in this class sets it back to false.
        /// </summary>
        public bool SelectCommandWasChanged;               
        private gardelio.Data.ReaderConfiguration _readerConfiguration;
        /// <summary>
        /// This wrapper object is what the details grid shows, and EditSelectCommand writes the new
        /// command into it.
        /// </summary>
        private ReaderConfigurationDescription _configurationDescription;

        public DataSourcePropertiesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The configuration is wrapped before binding, so the grid edits the description object
        /// rather than the configuration directly.
        /// </summary>
        public void AssignData(gardelio.Data.ReaderConfiguration readerConfiguration, InputTableDescription sourceDescription, string importIssues)
        {
            _readerConfiguration = readerConfiguration;
            _configurationDescription = new ReaderConfigurationDescription(_readerConfiguration);
            sourceDetailsPropertyGridControl.SelectedObject = _configurationDescription;
            inputInfoPropertyGridControl.SelectedObject = sourceDescription;
            importIssuesMemoEdit.Text = importIssues;
        }

        private void DataSourcePropertiesForm_Load(object sender, EventArgs e)
        {
            // Whitespace-only issue text, such as "  ", counts as no issues and shows the
            // no-problem icon.
            bool hasIssues = !string.IsNullOrWhiteSpace(importIssuesMemoEdit.Text);
            var img = hasIssues ? Resources.bug_16 : Resources.no_problem_16;
            importErrorsTabPage.Image = img;
            AdjustViewSelectCommandInPropertyGrid();
        }

        private void AdjustViewSelectCommandInPropertyGrid()
        {
            var propertyGridControl = sourceDetailsPropertyGridControl;
            const string propertyName = "SelectCmd";
            // The row and the value are both looked up by the same name, which must match a
            // property on the selected object.
            var selectCmdRow = propertyGridControl.GetRowByFieldName(propertyName);
            object selectCmdValue = propertyGridControl.SelectedObject.GetType()
              .GetProperty(propertyName).GetValue(propertyGridControl.SelectedObject);

            var editor = new RepositoryItemButtonEdit();
            editor.ButtonClick += EditSelectCommand;
            // HideTextEditor leaves only the button in the row, so the command can't be typed
            // inline and must go through the dialog.
            editor.TextEditStyle = TextEditStyles.HideTextEditor;
            var stringValue = selectCmdValue as string;
            if (stringValue != null && !string.IsNullOrEmpty(stringValue))
            {
                propertyGridControl.RepositoryItems.Add(editor);
                selectCmdRow.Properties.RowEdit = editor;
            }
            else
            {
                // A null or empty command gets no button and a read-only row.
                selectCmdRow.Properties.AllowEdit = false;
            }
        }

        private void EditSelectCommand(object sender, ButtonPressedEventArgs e)
        {
            // The current value is read again rather than captured, so a second edit starts from
            // the last accepted text.
            object selectCmdValue = sourceDetailsPropertyGridControl.SelectedObject
              .GetType().GetProperty("SelectCmd").GetValue(sourceDetailsPropertyGridControl.SelectedObject);
            var stringValue = selectCmdValue as string;
            if (stringValue != null && !string.IsNullOrEmpty(stringValue))
            {
                var selectCommandEditorForm = new SelectCommandEditorForm();
                selectCommandEditorForm.SetText(stringValue);
                if (selectCommandEditorForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string changedValue = selectCommandEditorForm.GetText();
                    // An empty result is rejected with a warning, and the description keeps its
                    // old command.
                    if (!string.IsNullOrEmpty(changedValue))
                    {
                        _configurationDescription.SelectCmd = changedValue;
                        sourceDetailsPropertyGridControl.SelectedObject = _configurationDescription;
                        sourceDetailsPropertyGridControl.Refresh();
                        SelectCommandWasChanged = true;
                        // The button editor is applied again after rebinding, so the row still
                        // opens the dialog.
                        AdjustViewSelectCommandInPropertyGrid();
                    }
                    else
                    {
                        XtraMessageBox.Show("Custom Select Command can't be empty", "Warning!");
                    }
                }
            }
        }

    }
}
