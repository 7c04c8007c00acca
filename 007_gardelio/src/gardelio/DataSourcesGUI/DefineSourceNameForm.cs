/*
 * Shows a small dialog that asks for a source name and keeps it usable as a Windows file name.
 * Assigning SourceName replaces every character that is invalid in file names or paths with an
 * underscore. Leaving the editor runs a check that shows a critical error and keeps focus there
 * while any such character remains. Each edit re-runs validation and clears the errors once
 * everything passes. The OK and Cancel buttons close the form with their DialogResult.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using gardelio.Globalization;
using log4net;

#endregion

namespace gardelio.DataSourcesGUI
{
    public class DefineSourceNameForm : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private DevExpress.XtraEditors.TextEdit sourceTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;

        /// <summary>
        /// Union removes duplicates, so each invalid character appears once; the sequence is
        /// deferred and is rebuilt on each pass by both the setter and IsInvalidWinName.
        /// </summary>
        private readonly IEnumerable<char> invalidSymbols = Path.GetInvalidFileNameChars().Union(Path.GetInvalidPathChars());

        #region Public Access

        // Constructor

        public DefineSourceNameForm()
        {
            InitializeComponent();
        }

        // Properties

        public string SourceName
        {
            get { return sourceTextEdit.Text; }
            set 
            {
                // On Windows, for example, "a/b" is shown as "a_b" because '/' is in the set.
                var defaultName = value;
                foreach (var ch in invalidSymbols)
                {
                    defaultName = defaultName.Replace(ch, '_');
                }

                sourceTextEdit.Text = defaultName;
            }
        }
        #endregion

        #region Events Handlers

        private void DefineSourceNameForm_Load(object sender, EventArgs e)
        {
            // Selecting the whole suggested name lets the first keystroke replace it.
            sourceTextEdit.SelectAll();
        }

        private void sourceTextEdit_Validating(object sender, CancelEventArgs e)
        {
            char invalidSymbol;
            // The reported character is the first invalid one in set order, not in text order.
            if (IsInvalidWinName(out invalidSymbol))
            {
                var validationMessage = string.Format(Localizer.DefineSourceNameForm.ValidationInfo.InvalidSymbols, invalidSymbol);
                ErrorProvider.SetError(sourceTextEdit,
                    validationMessage, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);

                // Cancelling keeps focus in the editor until the name is corrected.
                e.Cancel = true;
            }
        }

        private bool IsInvalidWinName(out char ch)
        {
            // ' ' is only a placeholder; ch is meaningful only when the method returns true.
            ch = ' ';
            foreach (var invalidSymbol in invalidSymbols)
            {
                if (SourceName.Contains(invalidSymbol.ToString()))
                {
                    ch = invalidSymbol;
                    return true;
                }
            }
            return false;
        }

        private void sourceTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // ValidateChildren raises Validating on the children on every edit, so errors clear
            // only once no invalid character is left.
            if (ValidateChildren())
            {
                ErrorProvider.ClearErrors();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefineSourceNameForm));
            this.sourceTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sourceTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // sourceTextEdit
            // 
            resources.ApplyResources(this.sourceTextEdit, "sourceTextEdit");
            this.sourceTextEdit.Name = "sourceTextEdit";
            this.sourceTextEdit.EditValueChanged += new System.EventHandler(this.sourceTextEdit_EditValueChanged);
            this.sourceTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.sourceTextEdit_Validating);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // cancelButton
            // 
            this.cancelButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.ImageOptions.Image")));
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            this.okButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("okButton.ImageOptions.Image")));
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // DefineSourceNameForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.sourceTextEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefineSourceNameForm";
            this.Load += new System.EventHandler(this.DefineSourceNameForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sourceTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
