using System.Threading;
using gardelio.AddressVerification;
using gardelio.Data;
using gardelio.XtraGridHelper;

namespace gardelio.Matching.Project
{
    /// <summary>
    /// A data source of a project: the reader it is imported from, the imported table, and what
    /// the project has made of it.
    /// </summary>
    public class DataSourceInfo : DataSourceInfoCore
    {
        public DataSourceInfo(IReader reader, OnDriveTable inputTable, AddressVerificationSettings addressVerificationSettings)
        {
            Reader = reader;
            InputTable = inputTable;
            AddressVerificationSettings = addressVerificationSettings;
        }

        public AddressVerificationSettings AddressVerificationSettings { get; }

        /// <summary>Whether the last import of the source finished without error.</summary>
        public bool ImportedSuccessfully { get; set; }

        /// <summary>The transformed values of the source; null until the source is transformed.</summary>
        public ITable2CoordsMapper TransformedValuesTable { get; set; }

        /// <summary>Whether the source has been transformed since it was imported.</summary>
        public bool IsProcessed()
        {
            return TransformedValuesTable != null;
        }

        /// <summary>Imports the source again from its reader, keeping its columns settings.</summary>
        public bool Refresh(string dataPath, string uncompletePath, out string error)
        {
            return Refresh(dataPath, uncompletePath, out error, null, null, null, null);
        }

        /// <summary>
        /// Imports the source again from its reader into uncompletePath, then replaces the
        /// imported table's files in dataPath with the new ones (under fileNameBase, or the old
        /// table's file base when empty). The replacement, and the InputTable events it raises,
        /// run on the given context when there is one. On failure or cancel the old table stays
        /// and error tells why.
        /// </summary>
        public bool Refresh(string dataPath, string uncompletePath, out string error, DataEvents.ProgressDelegate onProgress,
            string fileNameBase, SynchronizationContext context, DataEvents.MinSpaceReachedDelegate onMinSpaceReached)
        {
            var configuration = Reader.GetConfiguration();
            try
            {
                Reader.ReadTable(configuration, false);
            }
            catch (System.Exception ex)
            {
                error = ex.Message;
                return false;
            }
            var table = new ReaderToVariableTableConvertor().Copy(Reader, uncompletePath, Name, out error,
                DataEvents.CancellationToken, onProgress, int.MaxValue, null, OperationModes.MOVING, onMinSpaceReached);
            Reader.Disconnect();
            if (table == null)
                return false;

            var moved = false;
            SendOrPostCallback replace = state =>
            {
                var old = InputTable;
                var fileBase = string.IsNullOrEmpty(fileNameBase) ? old?.FileNameBase : fileNameBase;
                var name = old?.Name ?? table.Name;
                old?.Dispose();
                moved = fileBase == null ? table.Move(dataPath) : table.Move(dataPath, fileBase);
                table.Name = name;
                TransformedValuesTable = null;
                InputTable = table;
            };
            if (context != null)
                context.Send(replace, null);
            else
                replace(null);
            if (!moved)
                error = "The refreshed table could not be moved to '" + dataPath + "'";
            return moved;
        }
    }
}
