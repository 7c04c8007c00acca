using gardelio.DataSources.UtilityClasses;
using System;
using System.Threading.Tasks;
using System.Threading;
using gardelio.XtraGridHelper;
using gardelio.Data;
using gardelio.Forms;
using gardelio.XtraComponents;
using System.Windows.Forms;

namespace gardelio.DataSourcesGUI.Helpers
{
    /// <summary>
    /// Filters a source during import through an off-screen grid view and writes the matching rows
    /// to a new on-drive table that takes over the original's name and files.
    /// </summary>
    public static class FilteredSourceImportHelper
    {
        // filter a source that's being imported using a given filterstring, then replace the source's files with the filtered result. Then return the TableOrError.
        public static async Task<TableOrError> ApplyFilterToSource(OnDriveTable table, string filterString, string dataPath, string uncompletePath)
        {
            TableOrError tblOrErr = new TableOrError();
          
            var filteredGridControl = new DevExpress.XtraGrid.GridControl();
            var filteredView = new GridViewFilteredExport();
            try
            {
                filteredGridControl.ViewCollection.Add(filteredView);
                filteredGridControl.MainView = filteredView;
                filteredGridControl.BindingContext = new BindingContext();
                filteredView.GridControl = filteredGridControl;
                Application.DoEvents();
                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Marquee, 1);
                filteredGridControl.DataSource = new VirtualListDynamic(table);
                filteredView.PopulateColumns();
                filteredGridControl.ForceInitialize();
                filteredView.ActiveFilterString = filterString;
                var filteredTable = new FilteredGridView(filteredView);
                var name = table.FileNameBase;
                var destinationTable = OnDriveTableHelper.CreateOnDriveTableWithSameStructure(table, name, uncompletePath);
                tblOrErr = await CopyAsync(filteredTable, destinationTable, DataEvents.CancellationToken, DataEvents.OnProgress, DataEventsGui.OnMinSpaceReached);
                // Captured before the original is disposed, because the filtered table must end up
                // under the original's path and file name base.
                var destinationFileNameBase= table.FileNameBase; // we need to copy the destination file to the old file name
                var destinationFilePath = table.FilesPath;
                var prevTableName = table.Name;
                // The original's files are marked for deletion on dispose so the filtered table
                // can be moved into their place.
                table.ToDeleteFilesAfterClosing = true;
                table.Flush();
                table.Dispose();
                // The header is saved before the move so the moved files carry the filtered
                // structure.
                tblOrErr.Table.SaveHeaderFile();
                tblOrErr.Table.Move(destinationFilePath,destinationFileNameBase);
                tblOrErr.Table.Name = prevTableName;
            }
            catch (Exception ex)
            {
                // On any failure no table is returned, only the exception message; the original
                // may already be disposed if the failure came after CopyAsync.
                tblOrErr.Table = null;
                tblOrErr.Error = ex.Message;
            }
            finally
            {
                // Runs on success, failure and cancellation so the marquee progress opened above
                // is always closed.
                DataEvents.AfterProgress?.Invoke();
                filteredView.Dispose();
                filteredGridControl.Dispose();
            }
            return tblOrErr;
        }

        /// <summary>
        /// Copies every cell of source into destination at the same row and column. On success the
        /// destination is returned with an empty error; on cancellation it is disposed with its
        /// files deleted and a null table is returned.
        /// </summary>
        public static async Task<TableOrError> CopyAsync(
        IContainer2CoordsMapper source,
        OnDriveTable destination,
        CancellationToken cancellationToken,
        DataEvents.ProgressDelegate onProgress = null,
        DataEvents.MinSpaceReachedDelegate onMinSpaceReached = null)
        {
            var result = new TableOrError();
            try
            {
                for (var i = 0; i < source.RecordCount; i++)
                {
                    for (var j = 0; j < source.ColumnCount; j++)
                    {
                        // since our destinationTable is simple we can directly jump to the smae indices, but in some cases this isn't necessarily true (for current data and historical data for example, so we need the addressing method to be this way
                        var tempData = source.GetData(i, j);
                        destination.SetData(tempData, i, j); // setting the value (which may be saving a value directly on the disk if there are no free pages, so be careful to recheck minSpace is reached.

                        if (onProgress != null) // make the recheck here and also reset the progress after it.
                        {
                            // Progress and the free-space check only run every 20000 records, e.g.
                            // on records 0, 20000, 40000, to keep the per-cell overhead low.
                            if (i % 20000 == 0)
                            {
                                // trigger progress event and cancelation if applicable.
                                onProgress(i, "Filtering data", "records", "records/sec", source.RecordCount);
                                if (onMinSpaceReached != null)
                                {
                                    // A fresh token is created before the space check, so a
                                    // cancellation raised by that check is seen by the test below
                                    // through DataEvents.CancellationToken.
                                    DataEvents.CreateNewCancelationToken();
                                    onMinSpaceReached(destination.FilesPath);
                                }
                            }
                            // Cancellation is only checked when a progress callback is given;
                            // without one the copy cannot be cancelled.
                            if (cancellationToken.IsCancellationRequested || DataEvents.CancellationToken.IsCancellationRequested)
                            {
                                destination.ToDeleteFilesAfterClosing = true;
                                destination.Dispose();
                                destination = null;
                                result.Table = null;
                                result.Error = "Operation Cancelled.";
                                return result;
                            }
                        }
                    }
                }
                result.Table = destination;
                result.Error = string.Empty;
            }
            catch (Exception ex)
            {
                result.Table = null;
                result.Error = ex.Message;
            }
            return result;
        }

    }
}
