using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data;
using gardelio.DataExport;
using gardelio.Forms;
using gardelio.XtraGridHelper;
using VelviNex.Api.Export;

namespace gardelio.Export
{
    /// <summary>
    /// Export of a table from a screen: the export dialog picks the target, the target's own file
    /// or connection dialog (IReaderHelper2.GetReader) says where, then the records are written.
    /// </summary>
    public static class ExportFormHelper
    {
        /// <summary>Kinds that are read only: nothing can be written to them.</summary>
        private static readonly SourceDb[] SourcesNotWritable =
        {
            SourceDb.XML, SourceDb.JSON, SourceDb.SQLite, SourceDb.InterSystemsCache, SourceDb.HBASE, SourceDb.EMAIL,
            SourceDb.FACEBOOK, SourceDb.TWITTER, SourceDb.Filter, SourceDb.Selected, SourceDb.WordSmith,
            SourceDb.VelvinexResult, SourceDb.VelviNexProject, SourceDb.MicrosoftODBCDatabaseExcel
        };

        /// <summary>The look of the dialogs the export shows.</summary>
        public static UserLookAndFeel StaticLookAndFeel { get; set; }

        /// <summary>Raised after every export the user confirmed, whether or not it was written.</summary>
        public static event EventHandler<ExportCompletedEventArgs> ExportCompleted;

        /// <summary>
        /// Exports the table, or with "visible columns only" the grid's visible columns and the
        /// records its filter leaves (view is the screen's grid of the table; another kind of view
        /// than a grid view exports it whole). The targets given are not offered.
        /// </summary>
        public static void Export(IContainer2CoordsMapper table, object gridView, SourceDb[] sourcesInvisibleForExport = null)
        {
            var view = gridView as GridView;
            var rowsFiltered = view != null ? view.DataRowCount : table.RecordCount;
            ExportParameters parameters;
            using (var dialog = new ExportDialog(sourcesInvisibleForExport, SourcesNotWritable, table.RecordCount, rowsFiltered, false))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                parameters = dialog.ExportParams;
            }

            var fileName = parameters.TableName;
            var reader = IReaderHelper2.GetReader(null, parameters.SourceType, ref fileName, StaticLookAndFeel, true, true, true);
            if (reader == null)
                return;
            var configuration = reader.GetConfiguration();
            var schemaName = string.IsNullOrEmpty(parameters.SchemaName) ? configuration.SchemaName : parameters.SchemaName;
            var tableOverwritten = !string.IsNullOrEmpty(reader.FileName) && File.Exists(reader.FileName);
            var mapper = parameters.ExportFilteredColumnsOnly && view != null ? new GridViewMapper(table, view) : table;

            var exported = false;
            try
            {
                exported = DataExportHelper.ExportWithBulkCheck(mapper, reader,
                    new ExportSettings(parameters.SourceType, schemaName, parameters.TableName, false, true, parameters.BulkCopy));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            ExportCompleted?.Invoke(null, new ExportCompletedEventArgs(parameters.SourceType, reader.FileName, parameters.TableName,
                exported, configuration, view != null ? view.ActiveFilterString : string.Empty, tableOverwritten));

            if (exported && parameters.OpenAfterExporting && File.Exists(reader.FileName))
                Process.Start(reader.FileName);
        }

        /// <summary>
        /// Picks an export target without writing to it (a run of the project writes there later):
        /// the export dialog, then the target's own dialog. False when the user cancels either.
        /// </summary>
        public static bool DefineConfiguration(out ReaderConfiguration configuration)
        {
            configuration = null;
            ExportParameters parameters;
            using (var dialog = new ExportDialog(null, SourcesNotWritable, 0, 0, true))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                parameters = dialog.ExportParams;
            }

            var fileName = parameters.TableName;
            var reader = IReaderHelper2.GetReader(null, parameters.SourceType, ref fileName, StaticLookAndFeel, true, true, true);
            if (reader == null)
                return false;
            configuration = reader.GetConfiguration();
            configuration.TableName = parameters.TableName;
            if (!string.IsNullOrEmpty(parameters.SchemaName))
                configuration.SchemaName = parameters.SchemaName;
            // The run-project wizard exports to the names as they were given.
            configuration.UntemplatedFileName = configuration.FileName;
            configuration.UntemplatedTableName = configuration.TableName;
            return true;
        }

        /// <summary>
        /// A file's name may hold no character a file name cannot; a table's name only letters,
        /// digits and underscores. The first character that is not allowed is given back.
        /// </summary>
        public static bool IsTableNameValid(string tableName, SourceDb sourceType, out string invalidCharacter)
        {
            Func<char, bool> isInvalid = sourceType.IsOpenable()
                ? (Func<char, bool>)(c => Path.GetInvalidFileNameChars().Contains(c))
                : c => !char.IsLetterOrDigit(c) && c != '_';
            var invalid = tableName.Where(isInvalid).Select(c => c.ToString()).FirstOrDefault();
            invalidCharacter = invalid ?? string.Empty;
            return invalid == null;
        }

        /// <summary>The grid's visible columns, in their order, and the records its filter leaves, in its sort order.</summary>
        private class GridViewMapper : IContainer2CoordsMapper
        {
            private readonly IContainer2CoordsMapper _table;
            private readonly List<int> _columns = new List<int>();
            private readonly List<int> _rows = new List<int>();

            public GridViewMapper(IContainer2CoordsMapper table, GridView view)
            {
                _table = table;
                var names = Enumerable.Range(0, table.ColumnCount).Select(table.GetColumnName).ToList();
                _columns.AddRange(view.VisibleColumns.Select(c => names.IndexOf(c.FieldName)).Where(i => i >= 0));
                for (var rowHandle = 0; rowHandle < view.DataRowCount; rowHandle++)
                    _rows.Add(view.GetDataSourceRowIndex(rowHandle));
            }

            public int RecordCount => _rows.Count;

            public int ColumnCount => _columns.Count;

            public string GetColumnName(int colIndex) => _table.GetColumnName(_columns[colIndex]);

            public object GetData(int rowIndex, int colIndex) => _table.GetData(_rows[rowIndex], _columns[colIndex]);

            public void SetData(object obj, int rowIndex, int colIndex) => _table.SetData(obj, _rows[rowIndex], _columns[colIndex]);
        }
    }
}
