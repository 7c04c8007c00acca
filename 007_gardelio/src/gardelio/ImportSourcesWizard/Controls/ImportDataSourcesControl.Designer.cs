namespace gardelio.ImportSourcesWizard.Controls
{
    partial class ImportDataSourcesControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ImportStagesGrid = new DevExpress.XtraGrid.GridControl();
            this.ImportStagesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.ImportStagesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportStagesView)).BeginInit();
            this.SuspendLayout();
            // 
            // ImportStagesGrid
            // 
            this.ImportStagesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImportStagesGrid.Location = new System.Drawing.Point(0, 0);
            this.ImportStagesGrid.MainView = this.ImportStagesView;
            this.ImportStagesGrid.Name = "ImportStagesGrid";
            this.ImportStagesGrid.Size = new System.Drawing.Size(688, 417);
            this.ImportStagesGrid.TabIndex = 0;
            this.ImportStagesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ImportStagesView});
            // 
            // ImportStagesView
            // 
            this.ImportStagesView.GridControl = this.ImportStagesGrid;
            this.ImportStagesView.Name = "ImportStagesView";
            this.ImportStagesView.OptionsView.ShowGroupPanel = false;
            // 
            // ImportDataSourcesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ImportStagesGrid);
            this.Name = "ImportDataSourcesControl";
            this.Size = new System.Drawing.Size(688, 417);
            ((System.ComponentModel.ISupportInitialize)(this.ImportStagesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportStagesView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl ImportStagesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ImportStagesView;
    }
}
