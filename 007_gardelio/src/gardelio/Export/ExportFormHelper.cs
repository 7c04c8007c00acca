using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using gardelio.Data;
using gardelio.XtraGridHelper;
using VelviNex.Api.Export;

namespace gardelio.Export
{
    /// <summary>
    /// Export of a table the user asked for from a screen: the user names a file (CSV, Excel
    /// 2007 or Excel 97-2003, by the type picked) and every row of the table is written there.
    /// </summary>
    public static class ExportFormHelper
    {
        private static readonly SourceDb[] FileTargets = { SourceDb.CSV, SourceDb.XLSX, SourceDb.XLS };

        /// <summary>
        /// Asks for the file and writes the table into it. view is the screen's grid of the table;
        /// the targets in hiddenTargets (may be null) are not offered. False when the user
        /// cancels or there is no target to offer.
        /// </summary>
        public static bool Export(IContainer2CoordsMapper table, object view, IEnumerable<SourceDb> hiddenTargets = null)
        {
            var targets = FileTargets.Except(hiddenTargets ?? new SourceDb[0]).ToList();
            if (targets.Count == 0)
            {
                return false;
            }

            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = string.Join("|", targets.Select(Filter));
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                return Export(table, targets[dialog.FilterIndex - 1], dialog.FileName);
            }
        }

        /// <summary>Writes every row of the table into a file of the target type (replaced when it is there).</summary>
        public static bool Export(IContainer2CoordsMapper table, SourceDb target, string fileName)
        {
            var tableName = DataExportHelper.RemoveNonStandardCharsFromTableName((table as ITable2CoordsMapper)?.Name ?? Path.GetFileNameWithoutExtension(fileName));
            var configuration = new ReaderConfiguration { DataSourceTypeDescription = target.ToString(), FileName = fileName, TableName = tableName };
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            using (var reader = IReaderHelper.CreateReader(configuration))
            {
                return DataExportHelper.ExportWithBulkCheck(table, reader, new ExportSettings(target, null, tableName, false, false, false));
            }
        }

        private static string Filter(SourceDb target)
        {
            switch (target)
            {
                case SourceDb.XLSX:
                    return "Excel 2007 files (*.xlsx)|*.xlsx";
                case SourceDb.XLS:
                    return "Excel 97-2003 files (*.xls)|*.xls";
                default:
                    return "CSV files (*.csv)|*.csv";
            }
        }
    }
}
