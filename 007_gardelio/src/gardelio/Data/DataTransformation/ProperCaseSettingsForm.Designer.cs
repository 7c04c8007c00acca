namespace gardelio.Data.DataTransformation
{
    partial class ProperCaseSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProperCaseSettingsForm));
            this.toUpperAfterMcCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.toUpperAfterOCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.toUpperDeLaCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.useProperCaseCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.LeaveAbbreviationsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toUpperAfterMcCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toUpperAfterOCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toUpperDeLaCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useProperCaseCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeaveAbbreviationsCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            // 
            // toUpperAfterMcCheckEdit
            // 
            resources.ApplyResources(this.toUpperAfterMcCheckEdit, "toUpperAfterMcCheckEdit");
            this.toUpperAfterMcCheckEdit.Name = "toUpperAfterMcCheckEdit";
            this.toUpperAfterMcCheckEdit.Properties.Caption = resources.GetString("toUpperAfterMcCheckEdit.Properties.Caption");
            // 
            // toUpperAfterOCheckEdit
            // 
            resources.ApplyResources(this.toUpperAfterOCheckEdit, "toUpperAfterOCheckEdit");
            this.toUpperAfterOCheckEdit.Name = "toUpperAfterOCheckEdit";
            this.toUpperAfterOCheckEdit.Properties.Caption = resources.GetString("toUpperAfterOCheckEdit.Properties.Caption");
            // 
            // toUpperDeLaCheckEdit
            // 
            resources.ApplyResources(this.toUpperDeLaCheckEdit, "toUpperDeLaCheckEdit");
            this.toUpperDeLaCheckEdit.Name = "toUpperDeLaCheckEdit";
            this.toUpperDeLaCheckEdit.Properties.Caption = resources.GetString("toUpperDeLaCheckEdit.Properties.Caption");
            // 
            // useProperCaseCheckEdit
            // 
            resources.ApplyResources(this.useProperCaseCheckEdit, "useProperCaseCheckEdit");
            this.useProperCaseCheckEdit.Name = "useProperCaseCheckEdit";
            this.useProperCaseCheckEdit.Properties.Caption = resources.GetString("useProperCaseCheckEdit.Properties.Caption");
            this.useProperCaseCheckEdit.CheckedChanged += new System.EventHandler(this.useProperCaseCheckEdit_CheckedChanged);
            // 
            // LeaveAbbreviationsCheckEdit
            // 
            resources.ApplyResources(this.LeaveAbbreviationsCheckEdit, "LeaveAbbreviationsCheckEdit");
            this.LeaveAbbreviationsCheckEdit.Name = "LeaveAbbreviationsCheckEdit";
            this.LeaveAbbreviationsCheckEdit.Properties.Caption = resources.GetString("LeaveAbbreviationsCheckEdit.Properties.Caption");
            // 
            // ProperCaseSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LeaveAbbreviationsCheckEdit);
            this.Controls.Add(this.useProperCaseCheckEdit);
            this.Controls.Add(this.toUpperDeLaCheckEdit);
            this.Controls.Add(this.toUpperAfterOCheckEdit);
            this.Controls.Add(this.toUpperAfterMcCheckEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ProperCaseSettingsForm";
            this.Controls.SetChildIndex(this.toUpperAfterMcCheckEdit, 0);
            this.Controls.SetChildIndex(this.toUpperAfterOCheckEdit, 0);
            this.Controls.SetChildIndex(this.toUpperDeLaCheckEdit, 0);
            this.Controls.SetChildIndex(this.useProperCaseCheckEdit, 0);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.LeaveAbbreviationsCheckEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toUpperAfterMcCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toUpperAfterOCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toUpperDeLaCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useProperCaseCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeaveAbbreviationsCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit toUpperAfterMcCheckEdit;
        private DevExpress.XtraEditors.CheckEdit toUpperAfterOCheckEdit;
        private DevExpress.XtraEditors.CheckEdit toUpperDeLaCheckEdit;
        private DevExpress.XtraEditors.CheckEdit useProperCaseCheckEdit;
        private DevExpress.XtraEditors.CheckEdit LeaveAbbreviationsCheckEdit;
    }
}
