/*
 * Shows an error dialog with a header label and a read-only, scrollable memo for the error
 * details. Callers set ErrorHeader and ErrorDetails, and each setter writes its text straight into
 * the matching control while keeping it in a backing field for the getter. DisableErrorDetails can
 * grey out the details area. InitializeComponent builds the controls from the form's resources and
 * wires the OK button to a handler that just closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using gardelio.Forms;

namespace gardelio.ConnectorsGUI.Salesforce
{
    public class SfErrorForm : OkCancelForm
    {
        private string _errorDetails;
        private string _errorHeader;

        private IContainer components = null;
        private PictureBox errorPicPictureBox;
        private LabelControl errorHeaderLabelControl;
        private MemoEdit sfErrorMemoEdit;
        private LabelControl sfErrorLabelControl;

        public string ErrorDetails
        {
            get { return _errorDetails; }
            set
            {
                _errorDetails = value;
                sfErrorMemoEdit.Text = _errorDetails;
            }
        }

        public string ErrorHeader
        {
            get { return _errorHeader; }
            set
            {
                _errorHeader = value;
                errorHeaderLabelControl.Text = _errorHeader;                
            }
        }

        public SfErrorForm ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing true disables both the details label and the memo, and false re-enables them;
        /// the header label is not affected.
        /// </summary>
        public void DisableErrorDetails(bool makeDisabled)
        {
            sfErrorLabelControl.Enabled = !makeDisabled;
            sfErrorMemoEdit.Enabled = !makeDisabled;
        }

        private void ok_SimpleButton_Click(object sender, EventArgs e)
        {
            Close ();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SfErrorForm));
            errorPicPictureBox = new PictureBox();
            errorHeaderLabelControl = new LabelControl();
            sfErrorMemoEdit = new MemoEdit();
            sfErrorLabelControl = new LabelControl();
            ((ISupportInitialize)okCancelPanelControl).BeginInit();
            okCancelPanelControl.SuspendLayout();
            ((ISupportInitialize)errorPicPictureBox).BeginInit();
            ((ISupportInitialize)sfErrorMemoEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(okCancelPanelControl, "okCancelPanelControl");
            // 
            // cancelSimpleButton
            // 
            cancelSimpleButton.ImageOptions.Image = (Image)resources.GetObject("cancelSimpleButton.ImageOptions.Image");
            resources.ApplyResources(cancelSimpleButton, "cancelSimpleButton");
            // 
            // ok_SimpleButton
            // 
            ok_SimpleButton.ImageOptions.Image = (Image)resources.GetObject("ok_SimpleButton.ImageOptions.Image");
            resources.ApplyResources(ok_SimpleButton, "ok_SimpleButton");
            ok_SimpleButton.Click += ok_SimpleButton_Click;
            // 
            // errorPicPictureBox
            // 
            resources.ApplyResources(errorPicPictureBox, "errorPicPictureBox");
            errorPicPictureBox.Name = "errorPicPictureBox";
            errorPicPictureBox.TabStop = false;
            // 
            // errorHeaderLabelControl
            // 
            errorHeaderLabelControl.Appearance.Font = (Font)resources.GetObject("errorHeaderLabelControl.Appearance.Font");
            errorHeaderLabelControl.Appearance.Options.UseFont = true;
            errorHeaderLabelControl.Appearance.Options.UseTextOptions = true;
            errorHeaderLabelControl.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            resources.ApplyResources(errorHeaderLabelControl, "errorHeaderLabelControl");
            errorHeaderLabelControl.Name = "errorHeaderLabelControl";
            // 
            // sfErrorMemoEdit
            // 
            resources.ApplyResources(sfErrorMemoEdit, "sfErrorMemoEdit");
            sfErrorMemoEdit.Name = "sfErrorMemoEdit";
            sfErrorMemoEdit.Properties.Appearance.Font = (Font)resources.GetObject("sfErrorMemoEdit.Properties.Appearance.Font");
            sfErrorMemoEdit.Properties.Appearance.Options.UseFont = true;
            sfErrorMemoEdit.Properties.BorderStyle = BorderStyles.HotFlat;
            sfErrorMemoEdit.Properties.ReadOnly = true;
            sfErrorMemoEdit.Properties.ScrollBars = ScrollBars.Both;
            // 
            // sfErrorLabelControl
            // 
            sfErrorLabelControl.Appearance.Font = (Font)resources.GetObject("sfErrorLabelControl.Appearance.Font");
            sfErrorLabelControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(sfErrorLabelControl, "sfErrorLabelControl");
            sfErrorLabelControl.Name = "sfErrorLabelControl";
            // 
            // SfErrorForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(sfErrorMemoEdit);
            Controls.Add(sfErrorLabelControl);
            Controls.Add(errorHeaderLabelControl);
            Controls.Add(errorPicPictureBox);
            Name = "SfErrorForm";
            Controls.SetChildIndex(errorPicPictureBox, 0);
            Controls.SetChildIndex(errorHeaderLabelControl, 0);
            Controls.SetChildIndex(sfErrorLabelControl, 0);
            Controls.SetChildIndex(sfErrorMemoEdit, 0);
            Controls.SetChildIndex(okCancelPanelControl, 0);
            ((ISupportInitialize)okCancelPanelControl).EndInit();
            okCancelPanelControl.ResumeLayout(false);
            ((ISupportInitialize)errorPicPictureBox).EndInit();
            ((ISupportInitialize)sfErrorMemoEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
