namespace gardelio.DataGUI.ItemsSelector
{
    partial class ItemsSelectionControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemsSelectionControl));
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.refreshSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveDownSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveUpSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeAllSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addAllSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.selectedListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.selectedGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.availableListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.availableGroupControl = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedGroupControl)).BeginInit();
            this.selectedGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableGroupControl)).BeginInit();
            this.availableGroupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("buttonPanel.Appearance.BackColor")));
            this.buttonPanel.Appearance.Options.UseBackColor = true;
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.refreshSimpleButton);
            this.buttonPanel.Controls.Add(this.moveDownSimpleButton);
            this.buttonPanel.Controls.Add(this.moveUpSimpleButton);
            this.buttonPanel.Controls.Add(this.removeSimpleButton);
            this.buttonPanel.Controls.Add(this.addSimpleButton);
            this.buttonPanel.Controls.Add(this.removeAllSimpleButton);
            this.buttonPanel.Controls.Add(this.addAllSimpleButton);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // refreshSimpleButton
            // 
            this.refreshSimpleButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("refreshSimpleButton.Appearance.BackColor")));
            this.refreshSimpleButton.Appearance.Options.UseBackColor = true;
            this.refreshSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.refreshSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("refreshSimpleButton.ImageOptions.Image")));
            this.refreshSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            resources.ApplyResources(this.refreshSimpleButton, "refreshSimpleButton");
            this.refreshSimpleButton.Name = "refreshSimpleButton";
            this.refreshSimpleButton.Click += new System.EventHandler(this.refreshSimpleButton_Click);
            // 
            // moveDownSimpleButton
            // 
            this.moveDownSimpleButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("moveDownSimpleButton.Appearance.BackColor")));
            this.moveDownSimpleButton.Appearance.Options.UseBackColor = true;
            this.moveDownSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.moveDownSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("moveDownSimpleButton.ImageOptions.Image")));
            this.moveDownSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            resources.ApplyResources(this.moveDownSimpleButton, "moveDownSimpleButton");
            this.moveDownSimpleButton.Name = "moveDownSimpleButton";
            this.moveDownSimpleButton.Click += new System.EventHandler(this.moveDownSimpleButton_Click);
            // 
            // moveUpSimpleButton
            // 
            this.moveUpSimpleButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("moveUpSimpleButton.Appearance.BackColor")));
            this.moveUpSimpleButton.Appearance.Options.UseBackColor = true;
            this.moveUpSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.moveUpSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("moveUpSimpleButton.ImageOptions.Image")));
            this.moveUpSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            resources.ApplyResources(this.moveUpSimpleButton, "moveUpSimpleButton");
            this.moveUpSimpleButton.Name = "moveUpSimpleButton";
            this.moveUpSimpleButton.Click += new System.EventHandler(this.moveUpSimpleButton_Click);
            // 
            // removeSimpleButton
            // 
            this.removeSimpleButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("removeSimpleButton.Appearance.BackColor")));
            this.removeSimpleButton.Appearance.Options.UseBackColor = true;
            this.removeSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.removeSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("removeSimpleButton.ImageOptions.Image")));
            this.removeSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            resources.ApplyResources(this.removeSimpleButton, "removeSimpleButton");
            this.removeSimpleButton.Name = "removeSimpleButton";
            this.removeSimpleButton.Click += new System.EventHandler(this.removeSimpleButton_Click);
            // 
            // addSimpleButton
            // 
            this.addSimpleButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("addSimpleButton.Appearance.BackColor")));
            this.addSimpleButton.Appearance.Options.UseBackColor = true;
            this.addSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.addSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addSimpleButton.ImageOptions.Image")));
            this.addSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            resources.ApplyResources(this.addSimpleButton, "addSimpleButton");
            this.addSimpleButton.Name = "addSimpleButton";
            this.addSimpleButton.Click += new System.EventHandler(this.addSimpleButton_Click);
            // 
            // removeAllSimpleButton
            // 
            this.removeAllSimpleButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("removeAllSimpleButton.Appearance.BackColor")));
            this.removeAllSimpleButton.Appearance.Options.UseBackColor = true;
            this.removeAllSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.removeAllSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("removeAllSimpleButton.ImageOptions.Image")));
            this.removeAllSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            resources.ApplyResources(this.removeAllSimpleButton, "removeAllSimpleButton");
            this.removeAllSimpleButton.Name = "removeAllSimpleButton";
            this.removeAllSimpleButton.Click += new System.EventHandler(this.removeAllSimpleButton_Click);
            // 
            // addAllSimpleButton
            // 
            this.addAllSimpleButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("addAllSimpleButton.Appearance.BackColor")));
            this.addAllSimpleButton.Appearance.Options.UseBackColor = true;
            this.addAllSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.addAllSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addAllSimpleButton.ImageOptions.Image")));
            this.addAllSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            resources.ApplyResources(this.addAllSimpleButton, "addAllSimpleButton");
            this.addAllSimpleButton.Name = "addAllSimpleButton";
            this.addAllSimpleButton.Click += new System.EventHandler(this.addAllSimpleButton_Click);
            // 
            // selectedListBox
            // 
            this.selectedListBox.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("selectedListBox.Appearance.Font")));
            this.selectedListBox.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("selectedListBox.Appearance.ForeColor")));
            this.selectedListBox.Appearance.Options.UseFont = true;
            this.selectedListBox.Appearance.Options.UseForeColor = true;
            this.selectedListBox.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.selectedListBox, "selectedListBox");
            this.selectedListBox.Name = "selectedListBox";
            this.selectedListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListBox_DragDrop);
            this.selectedListBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListBox_DragEnter);
            this.selectedListBox.DragOver += new System.Windows.Forms.DragEventHandler(this.ListBox_DragOver);
            this.selectedListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseDown);
            this.selectedListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseMove);
            // 
            // selectedGroupControl
            // 
            this.selectedGroupControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("selectedGroupControl.Appearance.Font")));
            this.selectedGroupControl.Appearance.Options.UseFont = true;
            this.selectedGroupControl.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("selectedGroupControl.AppearanceCaption.Font")));
            this.selectedGroupControl.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("selectedGroupControl.AppearanceCaption.ForeColor")));
            this.selectedGroupControl.AppearanceCaption.Options.UseFont = true;
            this.selectedGroupControl.AppearanceCaption.Options.UseForeColor = true;
            this.selectedGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.selectedGroupControl.Controls.Add(this.selectedListBox);
            resources.ApplyResources(this.selectedGroupControl, "selectedGroupControl");
            this.selectedGroupControl.Name = "selectedGroupControl";
            // 
            // availableListBox
            // 
            this.availableListBox.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("availableListBox.Appearance.Font")));
            this.availableListBox.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("availableListBox.Appearance.ForeColor")));
            this.availableListBox.Appearance.Options.UseFont = true;
            this.availableListBox.Appearance.Options.UseForeColor = true;
            this.availableListBox.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.availableListBox, "availableListBox");
            this.availableListBox.Name = "availableListBox";
            this.availableListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListBox_DragDrop);
            this.availableListBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListBox_DragEnter);
            this.availableListBox.DragOver += new System.Windows.Forms.DragEventHandler(this.ListBox_DragOver);
            this.availableListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseDown);
            this.availableListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseMove);
            // 
            // availableGroupControl
            // 
            this.availableGroupControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("availableGroupControl.Appearance.Font")));
            this.availableGroupControl.Appearance.Options.UseFont = true;
            this.availableGroupControl.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("availableGroupControl.AppearanceCaption.Font")));
            this.availableGroupControl.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("availableGroupControl.AppearanceCaption.ForeColor")));
            this.availableGroupControl.AppearanceCaption.Options.UseFont = true;
            this.availableGroupControl.AppearanceCaption.Options.UseForeColor = true;
            this.availableGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.availableGroupControl.Controls.Add(this.availableListBox);
            resources.ApplyResources(this.availableGroupControl, "availableGroupControl");
            this.availableGroupControl.Name = "availableGroupControl";
            // 
            // ItemsSelectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selectedGroupControl);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.availableGroupControl);
            this.Name = "ItemsSelectionControl";
            this.Load += new System.EventHandler(this.ItemsSelectionControl_Load);
            this.Resize += new System.EventHandler(this.ItemsSelectionControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedGroupControl)).EndInit();
            this.selectedGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.availableListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableGroupControl)).EndInit();
            this.availableGroupControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.SimpleButton removeSimpleButton;
        private DevExpress.XtraEditors.SimpleButton removeAllSimpleButton;
        private DevExpress.XtraEditors.SimpleButton moveDownSimpleButton;
        private DevExpress.XtraEditors.SimpleButton moveUpSimpleButton;
        private DevExpress.XtraEditors.SimpleButton refreshSimpleButton;
        private DevExpress.XtraEditors.SimpleButton addSimpleButton;
        private DevExpress.XtraEditors.SimpleButton addAllSimpleButton;
        private DevExpress.XtraEditors.ListBoxControl selectedListBox;
        private DevExpress.XtraEditors.GroupControl selectedGroupControl;
        private DevExpress.XtraEditors.ListBoxControl availableListBox;
        private DevExpress.XtraEditors.GroupControl availableGroupControl;
    }
}
