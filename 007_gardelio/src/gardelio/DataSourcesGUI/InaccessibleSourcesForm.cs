/*
 * Lists the data sources that could not be reached in a read-only grid and asks whether to go on
 * refreshing the reachable ones. The OK and Cancel answers come from OkCancelForm. The caller
 * fills the grid through AssignDataSource before showing the form.
 */
#region Using directives

using System.Collections.Generic;
using gardelio.Forms;
using log4net;
using VelviNex.Api.Project;

#endregion

namespace gardelio.DataSourcesGUI
{
    public class InaccessibleSourcesForm : OkCancelForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl sourceListGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView sourceListView;
        private DevExpress.XtraEditors.PanelControl TopPanelControl;
        private DevExpress.XtraEditors.LabelControl MessageLabelControl;

        #region Public Access
        
        // Constructor

        public InaccessibleSourcesForm()
        {
            InitializeComponent();
        }

        // Methods

        public void AssignDataSource(List<DataSourceBriefInfo> sourceBriefInfos)
        {
            // The list itself is bound, not a copy.
            sourceListGrid.DataSource = sourceBriefInfos;
            // Fitting the columns after binding sizes them to the loaded rows rather than to an
            // empty grid.
            sourceListView.BestFitColumns();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InaccessibleSourcesForm));
            this.sourceListGrid = new DevExpress.XtraGrid.GridControl();
            this.sourceListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.TopPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.MessageLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopPanelControl)).BeginInit();
            this.TopPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 384);
            this.okCancelPanelControl.Size = new System.Drawing.Size(748, 37);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(657, 2);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            // 
            // sourceListGrid
            // 
            this.sourceListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceListGrid.Location = new System.Drawing.Point(0, 45);
            this.sourceListGrid.MainView = this.sourceListView;
            this.sourceListGrid.Name = "sourceListGrid";
            this.sourceListGrid.Size = new System.Drawing.Size(748, 339);
            this.sourceListGrid.TabIndex = 1;
            this.sourceListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.sourceListView});
            // 
            // sourceListView
            // 
            this.sourceListView.GridControl = this.sourceListGrid;
            this.sourceListView.Name = "sourceListView";
            this.sourceListView.OptionsBehavior.ReadOnly = true;
            this.sourceListView.OptionsView.ShowGroupPanel = false;
            // 
            // TopPanelControl
            // 
            this.TopPanelControl.Controls.Add(this.MessageLabelControl);
            this.TopPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanelControl.Location = new System.Drawing.Point(0, 0);
            this.TopPanelControl.Name = "TopPanelControl";
            this.TopPanelControl.Size = new System.Drawing.Size(748, 45);
            this.TopPanelControl.TabIndex = 2;
            // 
            // MessageLabelControl
            // 
            this.MessageLabelControl.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.MessageLabelControl.Appearance.ForeColor = System.Drawing.Color.Tomato;
            this.MessageLabelControl.Appearance.Options.UseFont = true;
            this.MessageLabelControl.Appearance.Options.UseForeColor = true;
            this.MessageLabelControl.Appearance.Options.UseTextOptions = true;
            this.MessageLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MessageLabelControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MessageLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.MessageLabelControl.LineStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            this.MessageLabelControl.Location = new System.Drawing.Point(12, 12);
            this.MessageLabelControl.Name = "MessageLabelControl";
            this.MessageLabelControl.Size = new System.Drawing.Size(666, 17);
            this.MessageLabelControl.TabIndex = 0;
            this.MessageLabelControl.Text = "One or more data sources are not available. Would you like to continue refreshing of accessible data sources?";
            this.MessageLabelControl.UseMnemonic = false;
            // 
            // InaccessibleSourcesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 421);
            this.Controls.Add(this.sourceListGrid);
            this.Controls.Add(this.TopPanelControl);
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "InaccessibleSourcesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unavailable Data Sources";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.TopPanelControl, 0);
            this.Controls.SetChildIndex(this.sourceListGrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sourceListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopPanelControl)).EndInit();
            this.TopPanelControl.ResumeLayout(false);
            this.TopPanelControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
