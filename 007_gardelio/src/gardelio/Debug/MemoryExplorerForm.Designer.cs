namespace gardelio.Debug
{
    partial class MemoryExplorerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.GridControl memoryGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView memoryGridView;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage allTabPage;
        private System.Windows.Forms.TabPage maxTabPage;
        private DevExpress.XtraGrid.GridControl maxGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView maxGridView;
        private System.Windows.Forms.TabPage summaryTabPage;
        private System.Windows.Forms.TextBox summaryTextBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label maxMemUsageLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button clearButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ))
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
            this.memoryGridControl = new DevExpress.XtraGrid.GridControl();
            this.memoryGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.allTabPage = new System.Windows.Forms.TabPage();
            this.maxTabPage = new System.Windows.Forms.TabPage();
            this.maxGridControl = new DevExpress.XtraGrid.GridControl();
            this.maxGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.maxMemUsageLabel = new System.Windows.Forms.Label();
            this.summaryTabPage = new System.Windows.Forms.TabPage();
            this.summaryTextBox = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.clearButton = new System.Windows.Forms.Button();
            ( (System.ComponentModel.ISupportInitialize)( this.memoryGridControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.memoryGridView ) ).BeginInit();
            this.tabControl.SuspendLayout();
            this.allTabPage.SuspendLayout();
            this.maxTabPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.maxGridControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.maxGridView ) ).BeginInit();
            this.panel1.SuspendLayout();
            this.summaryTabPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // memoryGridControl
            // 
            this.memoryGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoryGridControl.Location = new System.Drawing.Point(3, 3);
            this.memoryGridControl.MainView = this.memoryGridView;
            this.memoryGridControl.Name = "memoryGridControl";
            this.memoryGridControl.Size = new System.Drawing.Size(1000, 621);
            this.memoryGridControl.TabIndex = 1;
            this.memoryGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.memoryGridView});
            // 
            // memoryGridView
            // 
            this.memoryGridView.GridControl = this.memoryGridControl;
            this.memoryGridView.Name = "memoryGridView";
            this.memoryGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.memoryGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.memoryGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.memoryGridView.OptionsBehavior.Editable = false;
            this.memoryGridView.OptionsBehavior.ReadOnly = true;
            this.memoryGridView.OptionsCustomization.AllowGroup = false;
            this.memoryGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.memoryGridView.OptionsView.ShowGroupPanel = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.allTabPage);
            this.tabControl.Controls.Add(this.maxTabPage);
            this.tabControl.Controls.Add(this.summaryTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 26);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1014, 653);
            this.tabControl.TabIndex = 2;
            // 
            // allTabPage
            // 
            this.allTabPage.Controls.Add(this.memoryGridControl);
            this.allTabPage.Location = new System.Drawing.Point(4, 22);
            this.allTabPage.Name = "allTabPage";
            this.allTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.allTabPage.Size = new System.Drawing.Size(1006, 627);
            this.allTabPage.TabIndex = 0;
            this.allTabPage.Text = "all objects";
            this.allTabPage.UseVisualStyleBackColor = true;
            // 
            // maxTabPage
            // 
            this.maxTabPage.Controls.Add(this.maxGridControl);
            this.maxTabPage.Controls.Add(this.panel1);
            this.maxTabPage.Location = new System.Drawing.Point(4, 22);
            this.maxTabPage.Name = "maxTabPage";
            this.maxTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.maxTabPage.Size = new System.Drawing.Size(1006, 627);
            this.maxTabPage.TabIndex = 1;
            this.maxTabPage.Text = "max mem usage";
            this.maxTabPage.UseVisualStyleBackColor = true;
            // 
            // maxGridControl
            // 
            this.maxGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maxGridControl.Location = new System.Drawing.Point(3, 29);
            this.maxGridControl.MainView = this.maxGridView;
            this.maxGridControl.Name = "maxGridControl";
            this.maxGridControl.Size = new System.Drawing.Size(1000, 595);
            this.maxGridControl.TabIndex = 2;
            this.maxGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.maxGridView});
            // 
            // maxGridView
            // 
            this.maxGridView.GridControl = this.maxGridControl;
            this.maxGridView.Name = "maxGridView";
            this.maxGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.maxGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.maxGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.maxGridView.OptionsBehavior.Editable = false;
            this.maxGridView.OptionsBehavior.ReadOnly = true;
            this.maxGridView.OptionsCustomization.AllowGroup = false;
            this.maxGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.maxGridView.OptionsView.ShowGroupPanel = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.maxMemUsageLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 26);
            this.panel1.TabIndex = 3;
            // 
            // maxMemUsageLabel
            // 
            this.maxMemUsageLabel.AutoSize = true;
            this.maxMemUsageLabel.Location = new System.Drawing.Point(15, 6);
            this.maxMemUsageLabel.Name = "maxMemUsageLabel";
            this.maxMemUsageLabel.Size = new System.Drawing.Size(16, 13);
            this.maxMemUsageLabel.TabIndex = 0;
            this.maxMemUsageLabel.Text = "...";
            // 
            // summaryTabPage
            // 
            this.summaryTabPage.Controls.Add(this.summaryTextBox);
            this.summaryTabPage.Location = new System.Drawing.Point(4, 22);
            this.summaryTabPage.Name = "summaryTabPage";
            this.summaryTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.summaryTabPage.Size = new System.Drawing.Size(1006, 627);
            this.summaryTabPage.TabIndex = 2;
            this.summaryTabPage.Text = "max summary";
            this.summaryTabPage.UseVisualStyleBackColor = true;
            // 
            // summaryTextBox
            // 
            this.summaryTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ));
            this.summaryTextBox.Location = new System.Drawing.Point(3, 3);
            this.summaryTextBox.Multiline = true;
            this.summaryTextBox.Name = "summaryTextBox";
            this.summaryTextBox.Size = new System.Drawing.Size(1000, 621);
            this.summaryTextBox.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.clearButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1014, 26);
            this.panel2.TabIndex = 3;
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(4, 1);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 0;
            this.clearButton.Text = "Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // MemoryExplorerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 679);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panel2);
            this.KeyPreview = true;
            this.Name = "MemoryExplorerForm";
            this.Text = "Memory Explorer";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StorageExplorerForm_KeyDown);
            ( (System.ComponentModel.ISupportInitialize)( this.memoryGridControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.memoryGridView ) ).EndInit();
            this.tabControl.ResumeLayout(false);
            this.allTabPage.ResumeLayout(false);
            this.maxTabPage.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize)( this.maxGridControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.maxGridView ) ).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.summaryTabPage.ResumeLayout(false);
            this.summaryTabPage.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
