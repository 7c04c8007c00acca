namespace VelviNexEnterpriseAgent.Dialogs
{
    partial class TaskListDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskListDialog));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.tasksGrid = new DevExpress.XtraGrid.GridControl();
            this.tasksGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.tasksGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tasksGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tasksGrid
            // 
            resources.ApplyResources(this.tasksGrid, "tasksGrid");
            // 
            // 
            // 
            this.tasksGrid.EmbeddedNavigator.AccessibleDescription = resources.GetString("tasksGrid.EmbeddedNavigator.AccessibleDescription");
            this.tasksGrid.EmbeddedNavigator.AccessibleName = resources.GetString("tasksGrid.EmbeddedNavigator.AccessibleName");
            this.tasksGrid.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tasksGrid.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.tasksGrid.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tasksGrid.EmbeddedNavigator.Anchor")));
            this.tasksGrid.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tasksGrid.EmbeddedNavigator.BackgroundImage")));
            this.tasksGrid.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("tasksGrid.EmbeddedNavigator.BackgroundImageLayout")));
            this.tasksGrid.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tasksGrid.EmbeddedNavigator.ImeMode")));
            this.tasksGrid.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("tasksGrid.EmbeddedNavigator.MaximumSize")));
            this.tasksGrid.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("tasksGrid.EmbeddedNavigator.TextLocation")));
            this.tasksGrid.EmbeddedNavigator.ToolTip = resources.GetString("tasksGrid.EmbeddedNavigator.ToolTip");
            this.tasksGrid.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("tasksGrid.EmbeddedNavigator.ToolTipIconType")));
            this.tasksGrid.EmbeddedNavigator.ToolTipTitle = resources.GetString("tasksGrid.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.RelationName = "Level1";
            this.tasksGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.tasksGrid.MainView = this.tasksGridView;
            this.tasksGrid.Name = "tasksGrid";
            this.tasksGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tasksGridView});
            // 
            // tasksGridView
            // 
            resources.ApplyResources(this.tasksGridView, "tasksGridView");
            this.tasksGridView.GridControl = this.tasksGrid;
            this.tasksGridView.Name = "tasksGridView";
            this.tasksGridView.OptionsView.ShowGroupPanel = false;
            this.tasksGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.tasksGridView_CustomDrawCell);
            // 
            // TaskListDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tasksGrid);
            this.Name = "TaskListDialog";
            this.Load += new System.EventHandler(this.TaskListDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tasksGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tasksGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl tasksGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView tasksGridView;
    }
}
