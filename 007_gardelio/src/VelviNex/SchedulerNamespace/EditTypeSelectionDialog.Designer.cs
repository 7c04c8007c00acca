using gardelio.SchedulerNamespace.Enums;

namespace VelviNex.SchedulerNamespace
{
    public class EditTypeSelectionDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.RadioGroup exportTypeRadioGroup;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        public EditTypeSelectionDialog ()
        {
            InitializeComponent ();
        }

        public EditRecurrenceType EditType
        {
            get
            {
                if ( this.exportTypeRadioGroup.SelectedIndex == 0 )
                    return EditRecurrenceType.EditOneAppointment;
                else if ( this.exportTypeRadioGroup.SelectedIndex == 1 )
                    return EditRecurrenceType.EditAllAppointments;
                return EditRecurrenceType.Undefined;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTypeSelectionDialog));
            this.exportTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.exportTypeRadioGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // exportTypeRadioGroup
            // 
            resources.ApplyResources(this.exportTypeRadioGroup, "exportTypeRadioGroup");
            this.exportTypeRadioGroup.Name = "exportTypeRadioGroup";
            this.exportTypeRadioGroup.Properties.AccessibleDescription = resources.GetString("exportTypeRadioGroup.Properties.AccessibleDescription");
            this.exportTypeRadioGroup.Properties.AccessibleName = resources.GetString("exportTypeRadioGroup.Properties.AccessibleName");
            this.exportTypeRadioGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("exportTypeRadioGroup.Properties.Appearance.BackColor")));
            this.exportTypeRadioGroup.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("exportTypeRadioGroup.Properties.Appearance.FontSizeDelta")));
            this.exportTypeRadioGroup.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("exportTypeRadioGroup.Properties.Appearance.FontStyleDelta")));
            this.exportTypeRadioGroup.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("exportTypeRadioGroup.Properties.Appearance.GradientMode")));
            this.exportTypeRadioGroup.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("exportTypeRadioGroup.Properties.Appearance.Image")));
            this.exportTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.exportTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exportTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("exportTypeRadioGroup.Properties.Items"), resources.GetString("exportTypeRadioGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("exportTypeRadioGroup.Properties.Items2"), resources.GetString("exportTypeRadioGroup.Properties.Items3"))});
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("okButton.ImageOptions.Image")));
            this.okButton.Name = "okButton";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.ImageOptions.Image")));
            this.cancelButton.Name = "cancelButton";
            // 
            // EditTypeSelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.exportTypeRadioGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditTypeSelectionDialog";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.exportTypeRadioGroup.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
