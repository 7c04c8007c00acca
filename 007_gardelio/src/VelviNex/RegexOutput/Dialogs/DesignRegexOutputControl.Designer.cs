namespace VelviNex.RegexOutput.Dialogs
{
    partial class DesignRegexOutputControl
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.ToolbarPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.AddItemButton = new DevExpress.XtraEditors.SimpleButton();
            this.WpfPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.BottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.ColumnsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.ExistingColumnsListBox = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarPanelControl)).BeginInit();
            this.ToolbarPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WpfPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanelControl)).BeginInit();
            this.BottomPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnsPanelControl)).BeginInit();
            this.ColumnsPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExistingColumnsListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolbarPanelControl
            // 
            this.ToolbarPanelControl.Controls.Add(this.AddItemButton);
            this.ToolbarPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ToolbarPanelControl.Location = new System.Drawing.Point(0, 0);
            this.ToolbarPanelControl.Name = "ToolbarPanelControl";
            this.ToolbarPanelControl.Size = new System.Drawing.Size(800, 59);
            this.ToolbarPanelControl.TabIndex = 0;
            // 
            // AddItemButton
            // 
            this.AddItemButton.Location = new System.Drawing.Point(12, 12);
            this.AddItemButton.Name = "AddItemButton";
            this.AddItemButton.Size = new System.Drawing.Size(121, 33);
            this.AddItemButton.TabIndex = 0;
            this.AddItemButton.Text = "Add Item";
            this.AddItemButton.Click += new System.EventHandler(this.AddItemButton_Click);
            // 
            // WpfPanelControl
            // 
            this.WpfPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WpfPanelControl.Location = new System.Drawing.Point(210, 0);
            this.WpfPanelControl.Name = "WpfPanelControl";
            this.WpfPanelControl.Size = new System.Drawing.Size(590, 391);
            this.WpfPanelControl.TabIndex = 1;
            // 
            // BottomPanelControl
            // 
            this.BottomPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BottomPanelControl.Controls.Add(this.WpfPanelControl);
            this.BottomPanelControl.Controls.Add(this.splitterControl1);
            this.BottomPanelControl.Controls.Add(this.ColumnsPanelControl);
            this.BottomPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BottomPanelControl.Location = new System.Drawing.Point(0, 59);
            this.BottomPanelControl.Name = "BottomPanelControl";
            this.BottomPanelControl.Size = new System.Drawing.Size(800, 391);
            this.BottomPanelControl.TabIndex = 2;
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(205, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(5, 391);
            this.splitterControl1.TabIndex = 3;
            this.splitterControl1.TabStop = false;
            // 
            // ColumnsPanelControl
            // 
            this.ColumnsPanelControl.Controls.Add(this.ExistingColumnsListBox);
            this.ColumnsPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.ColumnsPanelControl.Location = new System.Drawing.Point(0, 0);
            this.ColumnsPanelControl.Name = "ColumnsPanelControl";
            this.ColumnsPanelControl.Size = new System.Drawing.Size(205, 391);
            this.ColumnsPanelControl.TabIndex = 2;
            // 
            // ExistingColumnsListBox
            // 
            this.ExistingColumnsListBox.AllowDrop = true;
            this.ExistingColumnsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExistingColumnsListBox.Location = new System.Drawing.Point(2, 2);
            this.ExistingColumnsListBox.Name = "ExistingColumnsListBox";
            this.ExistingColumnsListBox.Size = new System.Drawing.Size(201, 387);
            this.ExistingColumnsListBox.TabIndex = 0;
            this.ExistingColumnsListBox.DoubleClick += new System.EventHandler(this.ExistingColumnsListBox_DoubleClick);
            // 
            // EditRegexOutputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.BottomPanelControl);
            this.Controls.Add(this.ToolbarPanelControl);
            this.Name = "EditRegexOutputDialog";
            this.Text = "Edit Custom Regular Expression Output";
            this.Load += new System.EventHandler(this.EditRegexOutputDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarPanelControl)).EndInit();
            this.ToolbarPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WpfPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanelControl)).EndInit();
            this.BottomPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ColumnsPanelControl)).EndInit();
            this.ColumnsPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExistingColumnsListBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl ToolbarPanelControl;
        private DevExpress.XtraEditors.PanelControl WpfPanelControl;
        private DevExpress.XtraEditors.SimpleButton AddItemButton;
        private DevExpress.XtraEditors.PanelControl BottomPanelControl;
        private DevExpress.XtraEditors.PanelControl ColumnsPanelControl;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.ListBoxControl ExistingColumnsListBox;
    }
}
