/*
 * Shows a read-only grid of RawData items, one row each, with a row number, name, raw value and
 * source. Callers fill the public rawElements list before showing the form. The Load handler then
 * binds that list through the binding source, and the grid reads it only from then on.
 * CalcRowHeight makes rows taller for long raw values, and CustomDrawCell writes row numbers into
 * the unbound number column.
 */
namespace PatternBuilder.Dictionaries
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using PatternBuilder.Core.Entities.Data;

    using VelviNex.ParsingUtility;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    public class ShowNumberExpressionRaw : Form
    {
        private IContainer components;
        private GridControl RawGrid;
        private GridView RawView;
        private GridColumn NameColumn;
        private GridColumn RawValueColumn;
        private RepositoryItemRichTextEdit RichTextRepositoryItem;
        private GridColumn SourceColumn;
        private RepositoryItemHyperLinkEdit HyperLinkRepositoryItem;
        private GridColumn RowNumberColumn;
        private BindingSource _rawBindingSource;
        private RepositoryItemMemoEdit MemoRepositoryItem;

        /// <summary>
        /// The list is bound by reference at Load, so a different list assigned afterwards is not
        /// shown. As a plain List it raises no change notices, so items added after Load do not
        /// refresh the grid by themselves.
        /// </summary>
        public List<RawData> rawElements = new List<RawData>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ShowNumberExpressionRaw()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Adjusts the row heights based on the expression length.
        /// </summary>
        private void RawView_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            string val = this.RawView.GetRowCellDisplayText(e.RowHandle, this.RawValueColumn);
            // Estimates the wrapped line count, five pixels per character across the column width,
            // at twelve pixels per line. With 340 characters in the 850-wide column, 5*340/850 =
            // 2, so the row is 24 high. A short or empty value still gets one line, 12 high.
            int charCount = 12 * Math.Max(1, (int)Math.Round(5d * val.Length / RawValueColumn.Width, 0));
            // Caps the height at 100: a 2000-character value gives 5*2000/850, which rounds to 12
            // lines or 144 pixels, and is shown 100 high.
            e.RowHeight = charCount > 100 ? 100 : charCount;
        }

        /// <summary>
        /// Displays row number as row identifier.
        /// </summary>
        private void RawView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridColumn column = e.Column;
            // Only the column tagged with RowNumberTag is renumbered. Negative handles, such as
            // the auto filter row, keep their own text, and row handle 0 shows as 1.
            if (StrConstants.RowNumberTag.Equals(column?.Tag as string, StringComparison.Ordinal) && e.RowHandle >= 0)
            {
                e.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        private void ShowNumberExpressionRaw_Load(object sender, EventArgs e)
        {
            _rawBindingSource.DataSource = rawElements;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.RawGrid = new GridControl();
            this._rawBindingSource = new BindingSource(this.components);
            this.RawView = new GridView();
            this.NameColumn = new GridColumn();
            this.RawValueColumn = new GridColumn();
            this.RichTextRepositoryItem = new RepositoryItemRichTextEdit();
            this.SourceColumn = new GridColumn();
            this.HyperLinkRepositoryItem = new RepositoryItemHyperLinkEdit();
            this.RowNumberColumn = new GridColumn();
            this.MemoRepositoryItem = new RepositoryItemMemoEdit();
            ((ISupportInitialize)this.RawGrid).BeginInit();
            ((ISupportInitialize)this._rawBindingSource).BeginInit();
            ((ISupportInitialize)this.RawView).BeginInit();
            ((ISupportInitialize)this.RichTextRepositoryItem).BeginInit();
            ((ISupportInitialize)this.HyperLinkRepositoryItem).BeginInit();
            ((ISupportInitialize)this.MemoRepositoryItem).BeginInit();
            this.SuspendLayout();
            // 
            // RawGrid
            // 
            this.RawGrid.Cursor = Cursors.Default;
            this.RawGrid.DataSource = this._rawBindingSource;
            this.RawGrid.Dock = DockStyle.Fill;
            this.RawGrid.Location = new System.Drawing.Point(0, 0);
            this.RawGrid.MainView = this.RawView;
            this.RawGrid.Name = "RawGrid";
            this.RawGrid.RepositoryItems.AddRange(new RepositoryItem[] { this.HyperLinkRepositoryItem, this.RichTextRepositoryItem, this.MemoRepositoryItem });
            this.RawGrid.Size = new System.Drawing.Size(1175, 567);
            this.RawGrid.TabIndex = 0;
            this.RawGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.RawView });
            // 
            // RawView
            // 
            this.RawView.Columns.AddRange(new GridColumn[] { this.NameColumn, this.RawValueColumn, this.SourceColumn, this.RowNumberColumn });
            this.RawView.GridControl = this.RawGrid;
            this.RawView.Name = "RawView";
            this.RawView.OptionsBehavior.ReadOnly = true;
            this.RawView.OptionsCustomization.AllowGroup = false;
            this.RawView.OptionsDetail.EnableMasterViewMode = false;
            this.RawView.OptionsView.ShowAutoFilterRow = true;
            this.RawView.OptionsView.ShowGroupPanel = false;
            this.RawView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.RawView_CustomDrawCell);
            this.RawView.CalcRowHeight += new RowHeightEventHandler(this.RawView_CalcRowHeight);
            // 
            // NameColumn
            // 
            this.NameColumn.Caption = "Name";
            this.NameColumn.FieldName = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.Visible = true;
            this.NameColumn.VisibleIndex = 1;
            this.NameColumn.Width = 137;
            // 
            // RawValueColumn
            // 
            this.RawValueColumn.Caption = "Raw Data";
            this.RawValueColumn.ColumnEdit = this.MemoRepositoryItem;
            this.RawValueColumn.FieldName = "RawValue";
            this.RawValueColumn.Name = "RawValueColumn";
            this.RawValueColumn.Visible = true;
            this.RawValueColumn.VisibleIndex = 2;
            this.RawValueColumn.Width = 850;
            // 
            // RichTextRepositoryItem
            // 
            this.RichTextRepositoryItem.Name = "RichTextRepositoryItem";
            this.RichTextRepositoryItem.ShowCaretInReadOnly = false;
            // 
            // SourceColumn
            // 
            this.SourceColumn.Caption = "Source";
            this.SourceColumn.ColumnEdit = this.HyperLinkRepositoryItem;
            this.SourceColumn.FieldName = "Source";
            this.SourceColumn.Name = "SourceColumn";
            this.SourceColumn.Visible = true;
            this.SourceColumn.VisibleIndex = 3;
            this.SourceColumn.Width = 170;
            // 
            // HyperLinkRepositoryItem
            // 
            this.HyperLinkRepositoryItem.AutoHeight = false;
            this.HyperLinkRepositoryItem.Name = "HyperLinkRepositoryItem";
            // 
            // RowNumberColumn
            // 
            this.RowNumberColumn.Caption = "#";
            this.RowNumberColumn.Name = "RowNumberColumn";
            this.RowNumberColumn.Tag = StrConstants.RowNumberTag;
            this.RowNumberColumn.Visible = true;
            this.RowNumberColumn.VisibleIndex = 0;
            // 
            // MemoRepositoryItem
            // 
            this.MemoRepositoryItem.Name = "MemoRepositoryItem";
            // 
            // ShowNumberExpressionRaw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1175, 567);
            this.Controls.Add(this.RawGrid);
            this.Name = "ShowNumberExpressionRaw";
            this.Text = "Raw Data";
            this.Load += new EventHandler(this.ShowNumberExpressionRaw_Load);
            ((ISupportInitialize)this.RawGrid).EndInit();
            ((ISupportInitialize)this._rawBindingSource).EndInit();
            ((ISupportInitialize)this.RawView).EndInit();
            ((ISupportInitialize)this.RichTextRepositoryItem).EndInit();
            ((ISupportInitialize)this.HyperLinkRepositoryItem).EndInit();
            ((ISupportInitialize)this.MemoRepositoryItem).EndInit();
            this.ResumeLayout(false);
        }
    }
}
