using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace gardelio.ConnectorsGUI.CDataConnectors.Common
{
    partial class ConnectionListControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private DevExpress.XtraEditors.GroupControl SavedConnectionsGroupControl;
        private DevExpress.XtraEditors.ListBoxControl lbSavedConnections;
        private DevExpress.XtraEditors.SimpleButton DeleteSavedConnectionButton;
        private DevExpress.XtraEditors.SimpleButton LoadSavedConnectionButon;
        private DevExpress.XtraEditors.TextEdit connectionNameTextEdit;
        private DevExpress.XtraEditors.LabelControl profileNameLabelControl;
        private DevExpress.XtraEditors.SimpleButton saveProfileButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;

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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionListControl));
            this.SavedConnectionsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.lbSavedConnections = new DevExpress.XtraEditors.ListBoxControl();
            this.DeleteSavedConnectionButton = new DevExpress.XtraEditors.SimpleButton();
            this.LoadSavedConnectionButon = new DevExpress.XtraEditors.SimpleButton();
            this.connectionNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.profileNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.saveProfileButton = new DevExpress.XtraEditors.SimpleButton();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.SavedConnectionsGroupControl)).BeginInit();
            this.SavedConnectionsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbSavedConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // SavedConnectionsGroupControl
            //
            this.SavedConnectionsGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.SavedConnectionsGroupControl.Controls.Add(this.lbSavedConnections);
            this.SavedConnectionsGroupControl.Controls.Add(this.DeleteSavedConnectionButton);
            this.SavedConnectionsGroupControl.Controls.Add(this.LoadSavedConnectionButon);
            resources.ApplyResources(this.SavedConnectionsGroupControl, "SavedConnectionsGroupControl");
            this.SavedConnectionsGroupControl.Name = "SavedConnectionsGroupControl";
            //
            // lbSavedConnections
            //
            this.lbSavedConnections.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lbSavedConnections, "lbSavedConnections");
            this.lbSavedConnections.Name = "lbSavedConnections";
            this.lbSavedConnections.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbSavedConnections_MouseDoubleClick);
            //
            // DeleteSavedConnectionButton
            //
            resources.ApplyResources(this.DeleteSavedConnectionButton, "DeleteSavedConnectionButton");
            this.DeleteSavedConnectionButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.DeleteSavedConnectionButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("DeleteSavedConnectionButton.ImageOptions.Image")));
            this.DeleteSavedConnectionButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.DeleteSavedConnectionButton.ImageOptions.ImageToTextIndent = 10;
            this.DeleteSavedConnectionButton.Name = "DeleteSavedConnectionButton";
            this.DeleteSavedConnectionButton.Click += new System.EventHandler(this.DeleteSavedConnectionButton_Click);
            //
            // LoadSavedConnectionButon
            //
            resources.ApplyResources(this.LoadSavedConnectionButon, "LoadSavedConnectionButon");
            this.LoadSavedConnectionButon.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.LoadSavedConnectionButon.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("LoadSavedConnectionButon.ImageOptions.Image")));
            this.LoadSavedConnectionButon.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.LoadSavedConnectionButon.ImageOptions.ImageToTextIndent = 10;
            this.LoadSavedConnectionButon.Name = "LoadSavedConnectionButon";
            this.LoadSavedConnectionButon.Click += new System.EventHandler(this.LoadSavedConnectionButon_Click);
            //
            // connectionNameTextEdit
            //
            resources.ApplyResources(this.connectionNameTextEdit, "connectionNameTextEdit");
            this.connectionNameTextEdit.Name = "connectionNameTextEdit";
            this.connectionNameTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("connectionNameTextEdit.Properties.AutoHeight")));
            this.connectionNameTextEdit.Properties.Mask.EditMask = resources.GetString("connectionNameTextEdit.Properties.Mask.EditMask");
            this.connectionNameTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("connectionNameTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.connectionNameTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("connectionNameTextEdit.Properties.Mask.SaveLiteral")));
            this.connectionNameTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("connectionNameTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.connectionNameTextEdit.Properties.NullValuePrompt = resources.GetString("connectionNameTextEdit.Properties.NullValuePrompt");
            this.connectionNameTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.profileNameTextEdit_EditValueChanging);
            this.connectionNameTextEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.connectionNameTextEdit_KeyUp);
            //
            // profileNameLabelControl
            //
            resources.ApplyResources(this.profileNameLabelControl, "profileNameLabelControl");
            this.profileNameLabelControl.Name = "profileNameLabelControl";
            //
            // saveProfileButton
            //
            this.saveProfileButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.saveProfileButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("saveProfileButton.ImageOptions.Image")));
            this.saveProfileButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.saveProfileButton.ImageOptions.ImageToTextIndent = 10;
            resources.ApplyResources(this.saveProfileButton, "saveProfileButton");
            this.saveProfileButton.Name = "saveProfileButton";
            this.saveProfileButton.Click += new System.EventHandler(this.saveProfileButton_Click);
            //
            // errorProvider
            //
            this.errorProvider.ContainerControl = this;
            //
            // ConnectionListControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SavedConnectionsGroupControl);
            this.Controls.Add(this.connectionNameTextEdit);
            this.Controls.Add(this.profileNameLabelControl);
            this.Controls.Add(this.saveProfileButton);
            this.Name = "ConnectionListControl";
            this.Load += new System.EventHandler(this.ConnectionListControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SavedConnectionsGroupControl)).EndInit();
            this.SavedConnectionsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbSavedConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
