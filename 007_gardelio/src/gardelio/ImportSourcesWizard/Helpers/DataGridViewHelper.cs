/*
 * Applies display and editing settings to single columns of a DevExpress grid view, each time
 * finding the column by its bound field name. Every public method looks the column up with the
 * same case-insensitive search and does nothing when no column matches, so callers can pass names
 * that a given data source may lack. Some methods attach a repository editor to the column (image
 * check box, check box, picture, hyperlink); the two check editors are also registered with the
 * grid control's repository. The methods share no state and can be called in any order, but later
 * calls overwrite width, visibility or editability set by earlier ones.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ResourcesProperties = gardelio.Properties.Resources;

namespace gardelio.ImportSourcesWizard.Helpers
{
    public static class DataGridViewHelper
    {
        //------------------------------------------------------------------
        public static void ConfigureColumn(GridView gridView, string columnName, bool makeReadOnly, int? width = null, string caption = null)
        {
            // FirstOrDefault takes the first column whose FieldName matches ignoring case, so
            // "Status" and "STATUS" find the same column; a null result ends the method with no
            // change.
            var gridColumn = gridView.Columns.FirstOrDefault(c => c.FieldName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (gridColumn == null)
            {
                return;
            }

            // Width is assigned and Resize is then called with the same value; a null width leaves
            // the current size alone.
            if (width.HasValue)
            {
                gridColumn.Width = width.Value;
                gridColumn.Resize(width.Value);
            }

            // Both AllowEdit and ReadOnly are set so the cell neither opens an editor nor accepts
            // a value; passing false does not make an already read-only column editable again.
            if (makeReadOnly)
            {
                gridColumn.OptionsColumn.AllowEdit = false;
                gridColumn.OptionsColumn.ReadOnly = true;
            }

            // A null caption keeps the existing header text, while an empty string replaces it
            // with a blank header.
            if (caption != null)
            {
                gridColumn.Caption = caption;
            }
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public static void HideGridColumn(GridView gridView, string columnName)
        {
            var gridColumn = gridView.Columns.FirstOrDefault(c => c.FieldName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (gridColumn == null)
            {
                return;
            }
            // VisibleIndex -1 removes the column from the visible order, together with clearing
            // Visible.
            gridColumn.VisibleIndex = -1;
            gridColumn.Visible = false;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public static void GroupByGridColumn(GridView gridView, string columnName)
        {
            var gridColumn = gridView.Columns.FirstOrDefault(c => c.FieldName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (gridColumn == null)
            {
                return;
            }
            // GroupIndex 0 puts this column at the first grouping level before Group applies it.
            gridColumn.GroupIndex = 0;        
            gridColumn.Group();
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public static void MoveAndResizeColumn(GridView gridView, string columnName, int visibleIndex, int newSize)
        {
            var gridColumn = gridView.Columns.FirstOrDefault(c => c.FieldName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (gridColumn == null)
            {
                return;
            }
            gridColumn.Width = newSize;
            // The column is placed at the given position among visible columns, and Visible is set
            // true so a hidden column reappears there.
            gridColumn.VisibleIndex = visibleIndex;
            gridColumn.Visible = true;
            gridColumn.Resize(newSize);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public static void SetGridColumnAsImageCheckBox(GridView gridView, string columnName)
        {
            var gridColumn = gridView.Columns.FirstOrDefault(c => c.FieldName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (gridColumn == null)
            {
                return;
            }

            // UserDefined check style draws the two resource images instead of a standard box, one
            // for checked values and one for unchecked.
            var checkBox = new RepositoryItemCheckEdit()
            {
                PictureChecked = ResourcesProperties.apply_16,
                PictureUnchecked = ResourcesProperties.alert_yellow,
                CheckStyle = CheckStyles.UserDefined
            };

            gridColumn.ColumnEdit = checkBox;
            gridView.GridControl.RepositoryItems.Add(checkBox);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public static void SetGridColumnAsCheckEdit(GridView gridView, string columnName)
        {
            var gridColumn = gridView.Columns.FirstOrDefault(c => c.FieldName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (gridColumn == null)
            {
                return;
            }
            var checkEdit = new RepositoryItemCheckEdit();
            // PostEditor pushes the new check state from the open editor to the row as soon as it
            // changes, instead of waiting for the cell to lose focus.
            checkEdit.EditValueChanged += delegate(object sender, EventArgs args)
            {
                gridView.PostEditor();
            };
            gridColumn.ColumnEdit = checkEdit;
            gridView.GridControl.RepositoryItems.Add(checkEdit);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public static void AddStatusColumnToTaskGrid(GridView gridView, string columnName)
        {
            var gridColumn = gridView.Columns.FirstOrDefault(c => c.FieldName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (gridColumn == null)
            {
                return;
            }

            // Image store mode holds the cell value as an image, and the column is made read-only
            // so the status picture is only shown.
            var pictureEdit = new RepositoryItemPictureEdit()
            {
                PictureStoreMode = PictureStoreMode.Image
            };

            gridColumn.ColumnEdit = pictureEdit;
            gridColumn.Visible = true;
            gridColumn.OptionsColumn.ReadOnly = true;
            gridColumn.OptionsColumn.AllowEdit = false;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public static void MakeGridColumnAsHyperlink(GridView gridView, string columnName, EventHandler onClick, int? width = null, int? index = null)
        {
            var gridColumn = gridView.Columns.FirstOrDefault(c => c.FieldName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (gridColumn == null)
            {
                return;
            }

            var hyperLinkEdit = new RepositoryItemHyperLinkEdit();
            // onClick runs on a click in a hyperlink cell; ReadOnly false and AllowEdit true let
            // the cell host the editor that raises it.
            hyperLinkEdit.Click += onClick;

            gridColumn.ColumnEdit = hyperLinkEdit;
            gridColumn.Visible = true;
            gridColumn.OptionsColumn.ReadOnly = false;
            gridColumn.OptionsColumn.AllowEdit = true;

            // Index and width are applied only when given; width here is set without the Resize
            // call that ConfigureColumn makes.
            if (index.HasValue)
            {
                gridColumn.VisibleIndex = index.Value;
            }
            if (width.HasValue)
            {
                gridColumn.Width = width.Value;
            }
        }

        //------------------------------------------------------------------
    }
}
