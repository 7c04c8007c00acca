/*
 * Dialog that asks for a new project's name and description, checks the name, and works out the
 * project's file and directory paths before closing. The name is checked in the text edit's
 * Validating handler. That handler sets a DXErrorProvider error and cancels, and any later edit
 * clears the error. The OK click runs ValidateChildren, then resolves FullProjectName and
 * FullProjectPath through ProjectInfo. If either path exists, the click refuses a project that is
 * in use and otherwise asks before continuing. Setting DialogResult to None keeps the dialog open
 * for another try.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using gardelio.App;
using gardelio.Extensions;
using gardelio.FileHelper;
using gardelio.Matching.Project;

using DevExpress.XtraEditors;

namespace gardelio.ProjectGUI
{
	public class NewProjectForm : Forms.OkCancelForm
	{
		ProjectInfo _projectInfo = new ProjectInfo();

        /// <summary>
        /// See also: <see cref="Dispose">Dispose</see>
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label projectNameLabel;
        private DevExpress.XtraEditors.TextEdit projectNameTextEdit;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private Label descriptionLabel;
        private MemoEdit descriptionMemoEdit;

        public NewProjectForm()
		{
			InitializeComponent();

			// Puts focus in the name field so typing starts there.
			projectNameTextEdit.Select();

			FitWindowAppearance();
		}

		/// <summary>
		/// Trimmed, so "  Sales " is checked and used as "Sales", and a name of only spaces becomes
		/// empty and fails the empty-name check.
		/// </summary>
		public string ProjectName { get { return projectNameTextEdit.Text.Trim(); } }

		public string ProjectDescription { get { return descriptionMemoEdit.Text.Trim(); } }

	    /// <summary>
	    /// Set only by the OK click after validation passes, and null before that.
	    /// </summary>
	    public string FullProjectName { get; private set; }

        public string FullProjectPath { get; private set; }

		private void FitWindowAppearance()
		{
			// A fixed border with no minimize or maximize box keeps the dialog at its designed
			// size.
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MinimizeBox = false;
			MaximizeBox = false;
        }

        #region ..............................Validation..............................

        public static void ShowProjectInUseWarning(string projectName)
        {
            XtraMessageBox.Show($"Project [{projectName}] is already opened.",
                "Project exists.",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ok_SimpleButton_Click(object sender, EventArgs e)
        {
            // Raises Validating for the child controls and returns false when the name handler
            // cancels.
            if (this.ValidateChildren())
            {
                FullProjectName = _projectInfo.GetFullProjectFileName(ProjectName);
                FullProjectPath = _projectInfo.GetFullProjectDirectoryName(ProjectName);

                // Finding either the project file or the project directory counts as an existing
                // project.
                if (File.Exists(FullProjectName) || Directory.Exists(FullProjectPath))
                {
                    // The in-use check is made on the supply directory derived from the project
                    // file name.
                    var isInUse = ProjectFileHelper.GetProjectSupplyDirectory(FullProjectName).IsInUse();
                    if (isInUse)
                    {
                        ShowProjectInUseWarning(ProjectName);

                        projectNameTextEdit.Select();
                        // None stops the click from closing the form, so the user can edit the
                        // name.
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (DialogResult.Yes == XtraMessageBox.Show(string.Format(Properties.Resources.NewProjectForm_ProjectExistsMessage, ProjectName),
                        Properties.Resources.WarningPopupCptn, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        // Yes means the user accepts the existing name, so the dialog closes with
                        // OK.
                        DialogResult = DialogResult.OK;
                        return;
                    }

                    projectNameTextEdit.Select();
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            else
            {
                // An invalid name leaves the form open, and the error icon was already set by the
                // Validating handler.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Checks run in order and the first failure sets the message. For example, "a|b" fails on
        /// symbols, while ".con" fails on the period check before the reserved-name check is
        /// reached.
        /// </summary>
        private bool IsValidProjectName(out string validationInfo)
        {
            validationInfo = string.Empty;

            if (string.IsNullOrEmpty(ProjectName))
            {
                validationInfo = Properties.Resources.NewProjectForm_ValidationInfo_EmptyName;
                return false;
            }

            if (IsInvalidWinName(ProjectName))
            {
                validationInfo = Properties.Resources.NewProjectForm_ValidationInfo_InvalidSymbols;
                return false;
            }

            if (ContainsLeadingOrTrailingPeriod(ProjectName))
            {
                validationInfo = Properties.Resources.NewProjectForm_ValidationInfo_LeadingOrTrailingPeriods;
                return false;
            }

            if (IsReservedName(ProjectName))
            {
                validationInfo = Properties.Resources.NewProjectForm_ValidationInfo_ReservedName;
                return false;
            }

            if (ContainsInternalServiceWords(ProjectName))
            {
                validationInfo = Properties.Resources.NewProjectForm_ValidationInfo_ContainsReservedWords;
                return false;
            }

            return true;
        }

        private bool ContainsInternalServiceWords(string projectName)
        {
            if (projectName == null)
                return false;
            // Case-sensitive suffix test: "Sales_header" is rejected, but "Sales_Header" is
            // accepted.
            return projectName.EndsWith("_header");
        }

        private bool ContainsLeadingOrTrailingPeriod(string projectName)
        {
            if (projectName == null)
                return false;
            // "." alone, ".x" and "x." are all rejected.
            return projectName.StartsWith(".") || projectName.EndsWith(".");
        }

        private bool IsInvalidWinName(string projectName)
        {
            // A name fails if it contains any character invalid in either a file name or a path.
            var invalidChars = Path.GetInvalidFileNameChars().Union(Path.GetInvalidPathChars());
            foreach (var ch in invalidChars)
            {
                if (projectName.Contains(ch.ToString()))
                    return true;
            }

            return false;
        }

        private bool IsReservedName(string projectName)
        {
            var registryDirectories = new[] { Paths.EmailCleaner, Paths.ErrorLog, Paths.ExcelScripts, Paths.Export, Paths.LastVisitedPaths,
                Paths.MySqlScripts, Paths.Projects, Paths.Regex, Paths.SavedReports, Paths.ScheduledTasks, Paths.Scripts, Paths.SqlServerScripts,
                Paths.Temp, Paths.TempDb, Paths.Backup, Paths.ProperCaseStorage, Paths.Predictions };

            // Builds DataPath joined with the name plus a trailing separator, then compares it
            // ignoring case. A match therefore needs the listed paths to be stored with that same
            // trailing separator.
            var fullProjectPath = Path.Combine(Paths.DataPath, projectName) + Path.DirectorySeparatorChar;
            return registryDirectories.Contains(fullProjectPath, StringComparer.InvariantCultureIgnoreCase);
        }

        #endregion

        private void projectNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Clears the error on every edit, so the icon goes away once the user starts typing.
            if (ErrorProvider.HasErrors)
                ErrorProvider.ClearErrors();
        }

        private void projectNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            string validationInfo;
            if(!IsValidProjectName(out validationInfo))
            {
                ErrorProvider.SetError(projectNameTextEdit, validationInfo, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                // Cancelling is what makes ValidateChildren return false in the OK click.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container also owns the ErrorProvider, so disposing it releases that
                // provider too.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewProjectForm));
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.projectNameLabel = new System.Windows.Forms.Label();
            this.projectNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
            this.ok_SimpleButton.Click += new System.EventHandler(this.ok_SimpleButton_Click);
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // projectNameLabel
            // 
            resources.ApplyResources(this.projectNameLabel, "projectNameLabel");
            this.projectNameLabel.Name = "projectNameLabel";
            // 
            // projectNameTextEdit
            // 
            resources.ApplyResources(this.projectNameTextEdit, "projectNameTextEdit");
            this.projectNameTextEdit.Name = "projectNameTextEdit";
            this.projectNameTextEdit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("projectNameTextEdit.Properties.Appearance.Font")));
            this.projectNameTextEdit.Properties.Appearance.Options.UseFont = true;
            this.projectNameTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.projectNameTextEdit.EditValueChanged += new System.EventHandler(this.projectNameTextEdit_EditValueChanged);
            this.projectNameTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.projectNameTextBox_Validating);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // descriptionMemoEdit
            // 
            resources.ApplyResources(this.descriptionMemoEdit, "descriptionMemoEdit");
            this.descriptionMemoEdit.Name = "descriptionMemoEdit";
            this.descriptionMemoEdit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("descriptionMemoEdit.Properties.Appearance.Font")));
            this.descriptionMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.descriptionMemoEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.descriptionMemoEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // 
            // Appearance
            // 
            this.Appearance.Options.UseFont = true;
            // 
            // NewProjectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.descriptionMemoEdit);
            this.Controls.Add(this.projectNameTextEdit);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.projectNameLabel);
            this.Name = "NewProjectForm";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.projectNameLabel, 0);
            this.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.Controls.SetChildIndex(this.projectNameTextEdit, 0);
            this.Controls.SetChildIndex(this.descriptionMemoEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
