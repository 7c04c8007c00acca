using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace gardelio.Data
{
    /// <summary>
    /// Copies the rows of a source into an OnDriveTable: how a source is imported.
    /// </summary>
    public class ReaderToVariableTableConvertor
    {
        /// <summary>The error a cancelled copy gives.</summary>
        public const string CancelledMessage = "Operation Cancelled.";

        private const string ProgressMessage = "Importing data";
        private const int ProgressInterval = 1000;
        private const int SpaceCheckInterval = 10000;

        /// <summary>
        /// Copies the rows of reader, whose table ReadTable has opened, into a new table in path
        /// (files named fileNameBase, replacing any of that name, or a new unique name when null)
        /// named name: one column per field of reader.Fields that is Included, named by its Alias
        /// and typed by its Type, and at most toRow rows.
        /// <para>
        /// onProgress (may be null) hears the rows copied so far at the start, every 1000 rows and
        /// at the end, with unit "records" and "records/sec"; the total is toRow when a limit is
        /// given, otherwise unknown (0) until the end. minSpaceReachedDelegate (may be null) is
        /// called with path at the start and every 10000 rows, to check the free space of path's
        /// drive against the minimum the settings ask for.
        /// </para>
        /// <para>
        /// Returns the table, written out, in operationMode; or null with the reason in error when
        /// the copy is cancelled (cancellationToken, or an OperationCanceledException from
        /// onProgress) or the reader or the disk fails. The files of a copy that does not
        /// finish are deleted. error is empty on success.
        /// </para>
        /// </summary>
        public OnDriveTable Copy(IReader reader, string path, string name, out string error,
            CancellationToken cancellationToken, DataEvents.ProgressDelegate onProgress, int toRow,
            string fileNameBase = null, OperationModes operationMode = OperationModes.Default,
            DataEvents.MinSpaceReachedDelegate minSpaceReachedDelegate = null)
        {
            error = string.Empty;
            OnDriveTable table = null;
            try
            {
                var fields = new List<Field>();
                foreach (var field in reader.Fields)
                {
                    if (field.Included)
                        fields.Add(field);
                }

                table = new OnDriveTable(path, fileNameBase ?? OnDriveTableHelper.NewFileNameBase(name),
                    FileAccess.ReadWrite, FileShare.ReadWrite, false, false, operationMode, true,
                    OnDriveTable.PrioritiesForMemory.PreferDisk, 0);
                table.Name = name;
                foreach (var field in fields)
                    table.AddField(field.Alias, field.Type);

                long total = toRow == int.MaxValue ? 0 : toRow;
                onProgress?.Invoke(0, ProgressMessage, "records", "records/sec", total);
                minSpaceReachedDelegate?.Invoke(path);

                var values = new object[fields.Count];
                var count = 0;
                while (count < toRow && !cancellationToken.IsCancellationRequested && reader.Read())
                {
                    for (var i = 0; i < fields.Count; i++)
                        values[i] = reader.Value(fields[i].Ordinal);
                    table.AddRecord(values);
                    count++;
                    if (onProgress != null && count % ProgressInterval == 0)
                        onProgress(count, ProgressMessage, "records", "records/sec", total);
                    if (count % SpaceCheckInterval == 0)
                        minSpaceReachedDelegate?.Invoke(path);
                }

                if (cancellationToken.IsCancellationRequested)
                    return Cancel(table, out error);
                table.Flush();
                onProgress?.Invoke(count, ProgressMessage, "records", "records/sec", total == 0 ? count : total);
                return table;
            }
            catch (OperationCanceledException)
            {
                return Cancel(table, out error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Discard(table);
                return null;
            }
        }

        private static OnDriveTable Cancel(OnDriveTable table, out string error)
        {
            error = CancelledMessage;
            Discard(table);
            return null;
        }

        /// <summary>
        /// Closes a table that was not finished and deletes its files. A file that cannot be
        /// deleted stays: the copy's own error or cancel is what the caller is told.
        /// </summary>
        private static void Discard(OnDriveTable table)
        {
            if (table == null)
                return;
            table.ToDeleteFilesAfterClosing = true;
            try
            {
                table.Dispose();
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
