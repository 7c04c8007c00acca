using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace gardelio.Dialogs
{
    partial class ExceptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GroupControl listGroupControl;
        private GridControl Grid;
        private GridView MainView;
        private GroupControl detailsGroupControl;
        private MemoEdit DetailsMemo;
        private SimpleButton CloseButton;
        private SimpleButton ClearAndCloseButton;
        private GridColumn LocationColumn;
        private GridColumn MessageColumn;
        private GridColumn TimeColumn;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionsForm));
            this.listGroupControl = new GroupControl();
            this.Grid = new GridControl();
            this.MainView = new GridView();
            this.LocationColumn = new GridColumn();
            this.MessageColumn = new GridColumn();
            this.TimeColumn = new GridColumn();
            this.detailsGroupControl = new GroupControl();
            this.DetailsMemo = new MemoEdit();
            this.CloseButton = new SimpleButton();
            this.ClearAndCloseButton = new SimpleButton();
            this.SaveLogSimpleButton = new SimpleButton();
            this.bottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            ( (System.ComponentModel.ISupportInitialize)( this.listGroupControl ) ).BeginInit();
            this.listGroupControl.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.Grid ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.MainView ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.detailsGroupControl ) ).BeginInit();
            this.detailsGroupControl.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.DetailsMemo.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.bottomPanelControl ) ).BeginInit();
            this.bottomPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // listGroupControl
            // 
            resources.ApplyResources(this.listGroupControl, "listGroupControl");
            this.listGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.listGroupControl.Controls.Add(this.Grid);
            this.listGroupControl.Name = "listGroupControl";
            // 
            // Grid
            // 
            resources.ApplyResources(this.Grid, "Grid");
            this.Grid.EmbeddedNavigator.AccessibleDescription = resources.GetString("Grid.EmbeddedNavigator.AccessibleDescription");
            this.Grid.EmbeddedNavigator.AccessibleName = resources.GetString("Grid.EmbeddedNavigator.AccessibleName");
            this.Grid.EmbeddedNavigator.AllowHtmlTextInToolTip = ( (DevExpress.Utils.DefaultBoolean)( resources.GetObject("Grid.EmbeddedNavigator.AllowHtmlTextInToolTip") ) );
            this.Grid.EmbeddedNavigator.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject("Grid.EmbeddedNavigator.Anchor") ) );
            this.Grid.EmbeddedNavigator.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject("Grid.EmbeddedNavigator.BackgroundImage") ) );
            this.Grid.EmbeddedNavigator.BackgroundImageLayout = ( (System.Windows.Forms.ImageLayout)( resources.GetObject("Grid.EmbeddedNavigator.BackgroundImageLayout") ) );
            this.Grid.EmbeddedNavigator.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject("Grid.EmbeddedNavigator.ImeMode") ) );
            this.Grid.EmbeddedNavigator.MaximumSize = ( (System.Drawing.Size)( resources.GetObject("Grid.EmbeddedNavigator.MaximumSize") ) );
            this.Grid.EmbeddedNavigator.TextLocation = ( (DevExpress.XtraEditors.NavigatorButtonsTextLocation)( resources.GetObject("Grid.EmbeddedNavigator.TextLocation") ) );
            this.Grid.EmbeddedNavigator.ToolTip = resources.GetString("Grid.EmbeddedNavigator.ToolTip");
            this.Grid.EmbeddedNavigator.ToolTipIconType = ( (DevExpress.Utils.ToolTipIconType)( resources.GetObject("Grid.EmbeddedNavigator.ToolTipIconType") ) );
            this.Grid.EmbeddedNavigator.ToolTipTitle = resources.GetString("Grid.EmbeddedNavigator.ToolTipTitle");
            this.Grid.MainView = this.MainView;
            this.Grid.Name = "Grid";
            this.Grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.MainView});
            // 
            // MainView
            // 
            resources.ApplyResources(this.MainView, "MainView");
            this.MainView.Columns.AddRange(new GridColumn[] {
            this.LocationColumn,
            this.MessageColumn,
            this.TimeColumn});
            this.MainView.GridControl = this.Grid;
            this.MainView.Name = "MainView";
            this.MainView.OptionsView.ShowGroupPanel = false;
            this.MainView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.TimeColumn, DevExpress.Data.ColumnSortOrder.Descending)});
            this.MainView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.MainView_FocusedRowChanged);
            // 
            // LocationColumn
            // 
            resources.ApplyResources(this.LocationColumn, "LocationColumn");
            this.LocationColumn.FieldName = "Location";
            this.LocationColumn.Name = "LocationColumn";
            this.LocationColumn.OptionsColumn.AllowFocus = false;
            // 
            // MessageColumn
            // 
            resources.ApplyResources(this.MessageColumn, "MessageColumn");
            this.MessageColumn.FieldName = "Message";
            this.MessageColumn.Name = "MessageColumn";
            this.MessageColumn.OptionsColumn.AllowFocus = false;
            // 
            // TimeColumn
            // 
            resources.ApplyResources(this.TimeColumn, "TimeColumn");
            this.TimeColumn.FieldName = "Time";
            this.TimeColumn.Name = "TimeColumn";
            this.TimeColumn.OptionsColumn.AllowFocus = false;
            // 
            // detailsGroupControl
            // 
            resources.ApplyResources(this.detailsGroupControl, "detailsGroupControl");
            this.detailsGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.detailsGroupControl.Controls.Add(this.DetailsMemo);
            this.detailsGroupControl.Name = "detailsGroupControl";
            // 
            // DetailsMemo
            // 
            resources.ApplyResources(this.DetailsMemo, "DetailsMemo");
            this.DetailsMemo.Name = "DetailsMemo";
            this.DetailsMemo.Properties.AccessibleDescription = resources.GetString("DetailsMemo.Properties.AccessibleDescription");
            this.DetailsMemo.Properties.AccessibleName = resources.GetString("DetailsMemo.Properties.AccessibleName");
            this.DetailsMemo.Properties.NullValuePrompt = resources.GetString("DetailsMemo.Properties.NullValuePrompt");
            this.DetailsMemo.Properties.NullValuePromptShowForEmptyValue = ( (bool)( resources.GetObject("DetailsMemo.Properties.NullValuePromptShowForEmptyValue") ) );
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.CloseButton.ImageOptions.Image = ( (System.Drawing.Image)( resources.GetObject("CloseButton.ImageOptions.Image") ) );
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButtonClick);
            // 
            // ClearAndCloseButton
            // 
            resources.ApplyResources(this.ClearAndCloseButton, "ClearAndCloseButton");
            this.ClearAndCloseButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.ClearAndCloseButton.ImageOptions.Image = ( (System.Drawing.Image)( resources.GetObject("ClearAndCloseButton.ImageOptions.Image") ) );
            this.ClearAndCloseButton.Name = "ClearAndCloseButton";
            this.ClearAndCloseButton.Click += new System.EventHandler(this.ClearAndCloseButtonClick);
            // 
            // SaveLogSimpleButton
            // 
            resources.ApplyResources(this.SaveLogSimpleButton, "SaveLogSimpleButton");
            this.SaveLogSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.SaveLogSimpleButton.ImageOptions.Image = ( (System.Drawing.Image)( resources.GetObject("SaveLogSimpleButton.ImageOptions.Image") ) );
            this.SaveLogSimpleButton.Name = "SaveLogSimpleButton";
            this.SaveLogSimpleButton.Click += new System.EventHandler(this.SaveLogSimpleButton_Click);
            // 
            // bottomPanelControl
            // 
            resources.ApplyResources(this.bottomPanelControl, "bottomPanelControl");
            this.bottomPanelControl.Controls.Add(this.SaveLogSimpleButton);
            this.bottomPanelControl.Controls.Add(this.ClearAndCloseButton);
            this.bottomPanelControl.Controls.Add(this.CloseButton);
            this.bottomPanelControl.Name = "bottomPanelControl";
            // 
            // ExceptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.detailsGroupControl);
            this.Controls.Add(this.bottomPanelControl);
            this.Controls.Add(this.listGroupControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExceptionsForm";
            this.Load += new System.EventHandler(this.ExceptionsForm_Load);
            ( (System.ComponentModel.ISupportInitialize)( this.listGroupControl ) ).EndInit();
            this.listGroupControl.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize)( this.Grid ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.MainView ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.detailsGroupControl ) ).EndInit();
            this.detailsGroupControl.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize)( this.DetailsMemo.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.bottomPanelControl ) ).EndInit();
            this.bottomPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SimpleButton SaveLogSimpleButton;
        private DevExpress.XtraEditors.PanelControl bottomPanelControl;
    }
}
