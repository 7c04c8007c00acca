using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Runtime.Serialization;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.DataBindingHelpers;

namespace gardelio.DataBindingHelpersGUI
{
    /// <summary>
    /// Provides an ability to bind class of a custom type to a 
    /// grid view control.
    /// </summary>
    public static class DataGridBindingHelper
    {
        /// <summary>
        /// Binds the specified list of objects to a grid view control.
        /// <para>
        /// Note that binding may be controlled using custom attributes applied to class.
        /// </para>
        /// <para>
        /// See <see cref="gardelio.DataBindingHelpers.GridColumnSettingsAttribute"/> for reference.
        /// </para>
        /// </summary>
        /// <typeparam name="T">Type of the class</typeparam>
        /// <param name="list">An instance of List derived class</param>
        /// <param name="gridControl">Destination grid control</param>
        /// <param name="gridView">Destination grid view</param>
        public static void BindToGrid<T>(this IList<T> list, GridControl gridControl, GridView gridView)
        {
            Type type = typeof(T);

            int typeCounter = 0;
            // Existing columns are removed so repeated binding with another type does not mix
            // column sets.
            gridView.Columns.Clear();
            PropertyInfo[] typeMembers = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            Dictionary<GridColumn, int> columnsOrder = new Dictionary<GridColumn, int>();
            List<GridColumn> groupingColumns = new List<GridColumn>();
            foreach (PropertyInfo info in typeMembers)
            {
                string columnName = info.Name;
                GridColumnSettingsAttribute annotation = info.GetCustomAttribute<GridColumnSettingsAttribute>(false);

                GridColumn column = new GridColumn();
                column.Name = columnName + "GridColumn";
                column.FieldName = columnName;
                column.Caption = columnName;
                
                if (annotation != null)
                {
                    // binding muted by the custom settings supplied:

                    column.Caption = annotation.ColumnCaption;
                    column.OptionsColumn.ReadOnly = annotation.ReadOnly;
                    column.OptionsColumn.AllowEdit = !annotation.ReadOnly;
                    column.Visible = false;
                    // Only annotated properties get an order entry; the later loop decides
                    // visibility from it, so a negative order leaves the column hidden while
                    // unannotated columns keep their default state.
                    columnsOrder.Add(column, annotation.Order);
                    column.Width = annotation.Width;
                    if (annotation.Grouping)
                        groupingColumns.Add(column);

                    if (info.PropertyType == typeof(bool))
                    {
                        DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                        // The counter gives each check editor a distinct name within one binding
                        // call, e.g. checkEdit1, checkEdit2.
                        checkEdit.Name = string.Format("checkEdit{0}", ++typeCounter);
                        // Posting the editor on each toggle commits the checkbox value to the
                        // record immediately instead of waiting for focus to leave the cell.
                        checkEdit.EditValueChanged += (o, e) => gridView.PostEditor();

                        column.ColumnEdit = checkEdit;
                    }
                    else if (info.PropertyType == typeof(DateTime))
                    {
                        // Without a format string the grid's default date display is kept.
                        if (!string.IsNullOrEmpty(annotation.DateTimeFormat))
                        {
                            column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            column.DisplayFormat.FormatString = annotation.DateTimeFormat;
                        }
                    }
                }

                gridView.Columns.Add(column);
            }

            // Columns are placed in ascending order value; equal orders compete for the same
            // visible index, and the last one placed wins its position.
            foreach (KeyValuePair<GridColumn, int> pair in columnsOrder.OrderBy(c => c.Value))
            {
                // for visible columns only

                if (pair.Value >= 0)
                {
                    // the column visible in the grid view

                    pair.Key.VisibleIndex = pair.Value;
                    // set the visibility only if annotation setting found being visible
                    pair.Key.Visible = true;
                }
            }

            // Clearing the data source first makes the grid re-bind even when the same list
            // instance is assigned again, so the freshly rebuilt columns are applied.
            gridControl.DataSource = null;
            gridControl.DataSource = list;

            // Group levels follow property declaration order from reflection, not the annotation
            // order value.
            for (var i = 0; i < groupingColumns.Count; i++)
            {
                groupingColumns[i].GroupIndex = i;
            }
            // Grouped views are expanded after binding because groups only exist once data is
            // attached.
            if (groupingColumns.Count > 0)
                gridView.ExpandAllGroups();
        }
    }
}
