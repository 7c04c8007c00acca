namespace gardelio.Forms
{
    partial class ExportDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit SchemeNameTextEdit;
        private DevExpress.XtraEditors.TextEdit TableNameTextEdit;
        private DevExpress.XtraEditors.CheckEdit OverrideSchemeCheckEdit;
        private DevExpress.XtraEditors.CheckEdit ExportFilteredColumnsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit BulkCopyCheckEdit;
        private DevExpress.XtraEditors.CheckEdit OpenAfterExportingCheckEdit;
        private ConnectorsGUI.SourceTypeSelectorControl DataSourceTypeSelectorControl;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.MemoEdit DescriptionMemoEdit;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDialog));
            this.DataSourceTypeSelectorControl = new gardelio.ConnectorsGUI.SourceTypeSelectorControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.SchemeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.TableNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.OverrideSchemeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ExportFilteredColumnsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.BulkCopyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.OpenAfterExportingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.DescriptionMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SchemeNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TableNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideSchemeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExportFilteredColumnsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BulkCopyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpenAfterExportingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 240);
            this.okCancelPanelControl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.okCancelPanelControl.Size = new System.Drawing.Size(734, 46);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(628, 2);
            this.cancelSimpleButton.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cancelSimpleButton.Size = new System.Drawing.Size(104, 42);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            // 
            // DataSourceTypeSelectorControl
            // 
            this.DataSourceTypeSelectorControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.DataSourceTypeSelectorControl.ForExport = false;
            this.DataSourceTypeSelectorControl.Location = new System.Drawing.Point(0, 0);
            this.DataSourceTypeSelectorControl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.DataSourceTypeSelectorControl.Name = "DataSourceTypeSelectorControl";
            this.DataSourceTypeSelectorControl.SelectedSource = gardelio.Data.SourceDb.CSV;
            this.DataSourceTypeSelectorControl.Size = new System.Drawing.Size(734, 98);
            this.DataSourceTypeSelectorControl.TabIndex = 7;
            this.DataSourceTypeSelectorControl.SelectedSourceChanged += new System.EventHandler<System.EventArgs>(this.DataSourceTypeSelectorControl_SelectedSourceChanged);
            this.DataSourceTypeSelectorControl.Validating += new System.ComponentModel.CancelEventHandler(this.DataSourceTypeSelectorControl_Validating);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 110);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(74, 16);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Table Name:";
            // 
            // TableNameTextEdit
            // 
            this.TableNameTextEdit.Location = new System.Drawing.Point(104, 107);
            this.TableNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TableNameTextEdit.Name = "TableNameTextEdit";
            this.TableNameTextEdit.Size = new System.Drawing.Size(614, 22);
            this.TableNameTextEdit.TabIndex = 3;
            this.TableNameTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.TableNameTextEdit_Validating);
            // 
            // OverrideSchemeCheckEdit
            // 
            this.OverrideSchemeCheckEdit.Location = new System.Drawing.Point(105, 138);
            this.OverrideSchemeCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.OverrideSchemeCheckEdit.Name = "OverrideSchemeCheckEdit";
            this.OverrideSchemeCheckEdit.Properties.Caption = "Override default schema";
            this.OverrideSchemeCheckEdit.Size = new System.Drawing.Size(206, 20);
            this.OverrideSchemeCheckEdit.TabIndex = 4;
            this.OverrideSchemeCheckEdit.CheckedChanged += new System.EventHandler(this.OverrideSchemeCheckEdit_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(104, 170);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 16);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "Schema name:";
            // 
            // SchemeNameTextEdit
            // 
            this.SchemeNameTextEdit.Location = new System.Drawing.Point(204, 170);
            this.SchemeNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SchemeNameTextEdit.Name = "SchemeNameTextEdit";
            this.SchemeNameTextEdit.Size = new System.Drawing.Size(514, 22);
            this.SchemeNameTextEdit.TabIndex = 5;
            this.SchemeNameTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.TableNameTextEdit_Validating);
            // 
            // ExportFilteredColumnsCheckEdit
            // 
            this.ExportFilteredColumnsCheckEdit.Location = new System.Drawing.Point(105, 238);
            this.ExportFilteredColumnsCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ExportFilteredColumnsCheckEdit.Name = "ExportFilteredColumnsCheckEdit";
            this.ExportFilteredColumnsCheckEdit.Properties.Caption = "Export only columns in the grid";
            this.ExportFilteredColumnsCheckEdit.Size = new System.Drawing.Size(206, 20);
            this.ExportFilteredColumnsCheckEdit.TabIndex = 6;
            this.ExportFilteredColumnsCheckEdit.CheckedChanged += new System.EventHandler(this.ExportFilteredColumnsCheckEdit_CheckedChanged);
            // 
            // BulkCopyCheckEdit
            // 
            this.BulkCopyCheckEdit.Location = new System.Drawing.Point(105, 269);
            this.BulkCopyCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BulkCopyCheckEdit.Name = "BulkCopyCheckEdit";
            this.BulkCopyCheckEdit.Properties.Caption = "Bulk copy";
            this.BulkCopyCheckEdit.Size = new System.Drawing.Size(87, 20);
            this.BulkCopyCheckEdit.TabIndex = 7;
            // 
            // OpenAfterExportingCheckEdit
            // 
            this.OpenAfterExportingCheckEdit.Location = new System.Drawing.Point(105, 299);
            this.OpenAfterExportingCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.OpenAfterExportingCheckEdit.Name = "OpenAfterExportingCheckEdit";
            this.OpenAfterExportingCheckEdit.Properties.Caption = "Open after exporting";
            this.OpenAfterExportingCheckEdit.Size = new System.Drawing.Size(148, 20);
            this.OpenAfterExportingCheckEdit.TabIndex = 8;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // DescriptionMemoEdit
            // 
            this.DescriptionMemoEdit.EditValue = "";
            this.DescriptionMemoEdit.Location = new System.Drawing.Point(318, 238);
            this.DescriptionMemoEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DescriptionMemoEdit.Name = "DescriptionMemoEdit";
            this.DescriptionMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DescriptionMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Green;
            this.DescriptionMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.DescriptionMemoEdit.Properties.Appearance.Options.UseForeColor = true;
            this.DescriptionMemoEdit.Properties.ReadOnly = true;
            this.DescriptionMemoEdit.Size = new System.Drawing.Size(400, 85);
            this.DescriptionMemoEdit.TabIndex = 9;
            // 
            // ExportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 386);
            this.Controls.Add(this.DescriptionMemoEdit);
            this.Controls.Add(this.DataSourceTypeSelectorControl);
            this.Controls.Add(this.OpenAfterExportingCheckEdit);
            this.Controls.Add(this.BulkCopyCheckEdit);
            this.Controls.Add(this.OverrideSchemeCheckEdit);
            this.Controls.Add(this.ExportFilteredColumnsCheckEdit);
            this.Controls.Add(this.SchemeNameTextEdit);
            this.Controls.Add(this.TableNameTextEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ExportDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportDialog_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExportDialog_FormClosed);
            this.Load += new System.EventHandler(this.ExportDialog_Load);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.SchemeNameTextEdit, 0);
            this.Controls.SetChildIndex(this.TableNameTextEdit, 0);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.OverrideSchemeCheckEdit, 0);
            this.Controls.SetChildIndex(this.ExportFilteredColumnsCheckEdit, 0);
            this.Controls.SetChildIndex(this.BulkCopyCheckEdit, 0);
            this.Controls.SetChildIndex(this.OpenAfterExportingCheckEdit, 0);
            this.Controls.SetChildIndex(this.DataSourceTypeSelectorControl, 0);
            this.Controls.SetChildIndex(this.DescriptionMemoEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SchemeNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TableNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideSchemeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExportFilteredColumnsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BulkCopyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpenAfterExportingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
