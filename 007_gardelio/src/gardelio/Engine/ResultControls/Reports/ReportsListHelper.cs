/*
 * Keeps a per-project history of finished match reports as an XML file under the application data
 * folder and exposes it as a DataTable. CreateReportsDataTable defines the schema, and GetReports
 * fills it from the file. AddNewRecord appends a row in memory only. DeleteReport rewrites the
 * file without a given report and then deletes the report file itself. Each history path lookup
 * also creates any missing folders.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.IO;
using gardelio.Matching;

namespace gardelio.Engine.ResultControls.Reports
{
    // The settings class, not the namespace gardelio.ApplicationSettings that the enclosing namespace would find first.
    using ApplicationSettings = gardelio.Matching.ApplicationSettings;

    public class ReportsListHelper
    {
        private const string c_reportsSubfolderName = "reports";
        private const string c_reportsHistoryFileName = "history.xml";

        /// <summary>
        /// Creates DataPath, then DataPath/projectName, then its reports subfolder, in that order,
        /// so the returned path always has an existing parent folder. The history file itself is
        /// not created. For project "A" the result is DataPath/A/reports/history.xml.
        /// </summary>
        public static string GetHistoryFilePath(string projectName)
        {
            IOHelper.CreateDirectoryIfNotExist(ApplicationSettings.DataPath);
            IOHelper.CreateDirectoryIfNotExist(Path.Combine(ApplicationSettings.DataPath,projectName));
            IOHelper.CreateDirectoryIfNotExist(Path.Combine(ApplicationSettings.DataPath, projectName, c_reportsSubfolderName));
            return Path.Combine(ApplicationSettings.DataPath, projectName, c_reportsSubfolderName, c_reportsHistoryFileName);
        }

        public DataTable GetReports(string projectName)
        {
            DataTable reports = CreateReportsDataTable();
            PopulateReportsDataTable(projectName, reports);
            return reports;
        }

        /// <summary>
        /// These column names are the keys AddNewRecord and DeleteReport index rows by, and ReadXml
        /// matches stored elements to them, so renaming one breaks those methods and the reading of
        /// existing history files.
        /// </summary>
        public DataTable CreateReportsDataTable()
        {
            DataTable reports = new DataTable("Reports");
            DataColumn workColumn = new DataColumn();
            workColumn = new DataColumn();
            workColumn.ColumnName = "Project";
            workColumn.DataType = typeof(string);
            reports.Columns.Add(workColumn);
            workColumn = new DataColumn();
            // Finish Date and Finish Time are both full DateTime columns, and AddNewRecord stores
            // the same FinishTime in each.
            workColumn.ColumnName = "Finish Date";
            workColumn.DataType = typeof(DateTime);
            reports.Columns.Add(workColumn);
            workColumn = new DataColumn();
            workColumn.ColumnName = "Finish Time";
            workColumn.DataType = typeof(DateTime);
            reports.Columns.Add(workColumn);
            workColumn = new DataColumn();
            workColumn.ColumnName = "Duration";
            workColumn.DataType = typeof(TimeSpan);
            reports.Columns.Add(workColumn);
            workColumn = new DataColumn();
            workColumn.ColumnName = "Data Sources";
            workColumn.DataType = typeof(int);
            reports.Columns.Add(workColumn);
            workColumn = new DataColumn();
            workColumn.ColumnName = "Match Definitions";
            workColumn.DataType = typeof(int);
            reports.Columns.Add(workColumn);
            workColumn = new DataColumn();
            workColumn.ColumnName = "Matched Records";
            workColumn.DataType = typeof(int);
            reports.Columns.Add(workColumn);
            workColumn = new DataColumn();
            workColumn.ColumnName = "Report Path";
            workColumn.DataType = typeof(string);
            reports.Columns.Add(workColumn);
            reports.AcceptChanges();
            return reports;
        }

        private void PopulateReportsDataTable(string projectName, DataTable table)
        {
            string historyFilePath = GetHistoryFilePath(projectName);
            // A missing file is not an error here: the table keeps its schema and no rows, so
            // callers get a bindable table either way.
            if (File.Exists(historyFilePath))
            {
                table.ReadXml(historyFilePath);
            }
        }

        /// <summary>
        /// Writes nothing to disk. The row is attached before its fields are filled, and
        /// AcceptChanges then marks it unchanged, so change tracking does not report it as added.
        /// </summary>
        internal void AddNewRecord(DataTable reports, ReportListStats stats)
        {
            DataRow newRow = reports.NewRow();
            reports.Rows.Add(newRow);
            newRow["Project"] = stats.ProjectName;
            newRow["Finish Date"] = stats.FinishTime;
            newRow["Finish Time"] = stats.FinishTime;
            newRow["Duration"] = stats.Duration;
            newRow["Data Sources"] = stats.DataSourceCount;
            newRow["Match Definitions"] = stats.MatchDefinitionCount;
            newRow["Matched Records"] = stats.RecordCount;
            newRow["Report Path"] = stats.ReportPath;
            reports.AcceptChanges();
        }

        internal void DeleteReport(string projectName, string reportPath)
        {
            // Both arguments must be non-empty; otherwise an ArgumentException with no message is
            // thrown.
            if (!String.IsNullOrEmpty(reportPath) && !String.IsNullOrEmpty(projectName))
            {
                DataTable reports = CreateReportsDataTable();
                string historyFilePath = GetHistoryFilePath(projectName);
                try
                {
                    // Unlike PopulateReportsDataTable, this does not check File.Exists. A missing
                    // history file therefore ends here with a message box, and the report file is
                    // left in place.
                    reports.ReadXml(historyFilePath);
                }
                catch (Exception exception)
                {
                    XtraMessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                foreach (DataRow reportRow in reports.Rows)
                {
                    // The comparison is exact and case-sensitive. A row with no stored path is
                    // compared as an empty string, which never matches because reportPath is
                    // non-empty.
                    if ((reportRow["Report Path"] as string ?? "").Equals(reportPath))
                    {
                        reports.Rows.Remove(reportRow);
                        reports.WriteXml(historyFilePath);
                        // Only the first matching row is removed and saved. Leaving the loop right
                        // after the removal avoids enumerating Rows after it has changed.
                        break;
                    }
                }
                try
                {
                    // Runs whether or not a history row matched. A file that does not exist raises
                    // no error, while other failures are only shown to the user.
                    File.Delete(reportPath);
                }
                catch (Exception exception)
                {
                    XtraMessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }
    }
}
