using System;
using System.Linq;
using System.Threading;
using gardelio.AddressVerification;
using gardelio.Data;
using gardelio.Data.DataTransformation;
using gardelio.XtraGridHelper;
using VelviNex.Transformation;
using VelviNex.Transformation.ProperCase;

namespace gardelio.Matching.Project
{
    /// <summary>
    /// A data source of a project: the reader it is imported from, the imported table, and what
    /// the project has made of it.
    /// </summary>
    public partial class DataSourceInfo : DataSourceInfoCore
    {
        public DataSourceInfo(IReader reader, OnDriveTable inputTable, AddressVerificationSettings addressVerificationSettings)
        {
            Reader = reader;
            InputTable = inputTable;
            AddressVerificationSettings = addressVerificationSettings;
            DiagramCreator.AddressVerificationSettings = addressVerificationSettings;
        }

        public AddressVerificationSettings AddressVerificationSettings { get; }

        /// <summary>Whether the last import of the source finished without error.</summary>
        public bool ImportedSuccessfully { get; set; }

        /// <summary>
        /// The transformed values of the source. Once its diagram is made and until it is
        /// transformed, a table with the transformed columns and no rows; null before.
        /// </summary>
        public ITable2CoordsMapper TransformedValuesTable { get; set; }

        /// <summary>The merged fields of the transformed table.</summary>
        public MergeBlocksStorage MergeBlocksStorage { get; } = new MergeBlocksStorage();

        /// <summary>Builds and runs the source's transformation diagram.</summary>
        public DiagramCreator DiagramCreator { get; } = new DiagramCreator();

        private bool _processed;

        /// <summary>Whether TransformedValuesTable holds the source's transformed values for the settings as they are.</summary>
        public bool IsProcessed()
        {
            return _processed && TransformedValuesTable != null;
        }

        /// <summary>Whether a column is an address part (a Cass type) that address verification reads.</summary>
        public bool IsAddressVerificationUsed()
        {
            return Enumerable.Range(0, ColumnTransformationList.Count)
                .Any(i => TransformationTypeHelper.IsCassTransformation(ColumnTransformationList[i].TransformationType));
        }

        /// <summary>
        /// Builds the diagram of the source's settings (its preview shows the first recordCount
        /// records; 0 for all), telling OnError what is wrong with them. With useLoadedData the
        /// settings are those the transformed table was made with, so a table whose columns are
        /// the diagram's stays; otherwise the settings changed, and an empty table with the
        /// diagram's columns takes its place until the source is transformed again.
        /// </summary>
        public void CreateDiagram(int recordCount, bool useLoadedData, OperationModes operationMode)
        {
            IContainer2CoordsMapper input = InputTable;
            if (recordCount > 0 && recordCount < InputTable.RecordCount)
                input = new FirstRecords(InputTable, recordCount);
            DiagramCreator.CreateDiagram(input, ColumnTransformationList, MergeBlocksStorage, LoadProperCaseOptions());
            var outputs = DiagramCreator.DiagramVariableTableHelper.GetOutputNames();
            var table = TransformedValuesTable;
            if (!useLoadedData || table == null || !Enumerable.Range(0, table.ColumnCount).Select(table.GetColumnName).SequenceEqual(outputs))
                ReplaceTransformedTable(DiagramCreator.CreateEmptyTable(InputTable.FilesPath, Name), false);
            if (DiagramCreator.Errors.Count > 0)
                OnError?.Invoke(string.Join(Environment.NewLine, DiagramCreator.Errors));
        }

        /// <summary>Transforms every record of the source into TransformedValuesTable (see RunTransformation with a space callback).</summary>
        public void RunTransformation(OperationModes operationMode)
        {
            RunTransformation(operationMode, null);
        }

        /// <summary>
        /// Transforms every record of the source into a new table in the imported table's folder,
        /// which becomes TransformedValuesTable (the old one's files are deleted), telling the
        /// progress to DiagramCreator.OnTableProgress. onMinSpaceReached (may be null) is called
        /// with the folder as the table grows. On cancel (DataEvents' token) the old table stays
        /// and OperationCanceledException is thrown.
        /// </summary>
        public void RunTransformation(OperationModes operationMode, DataEvents.MinSpaceReachedDelegate onMinSpaceReached)
        {
            var table = DiagramCreator.Run(InputTable, ColumnTransformationList, MergeBlocksStorage, LoadProperCaseOptions(),
                InputTable.FilesPath, InputTable.FileNameBase + "_transformed_" + Guid.NewGuid().ToString("N").Substring(0, 8), Name,
                DataEvents.CancellationToken, onMinSpaceReached);
            ReplaceTransformedTable(table, true);
        }

        /// <summary>Takes a table as the transformed table, disposing the old one and deleting its files.</summary>
        internal void ReplaceTransformedTable(ITable2CoordsMapper table, bool processed)
        {
            var old = TransformedValuesTable;
            TransformedValuesTable = table;
            _processed = processed;
            if (old != null && !ReferenceEquals(old, table))
            {
                if (old is OnDriveTable onDriveTable)
                    onDriveTable.ToDeleteFilesAfterClosing = true;
                old.Dispose();
            }
        }

        /// <summary>The source in one row: its name, alias, kind, file, table and number of records.</summary>
        public System.Data.DataTable ToTable()
        {
            var configuration = Reader?.GetConfiguration();
            var table = new System.Data.DataTable("DataSourceInfo");
            foreach (var column in new[] { "Name", "Alias", "DataSourceType", "FileName", "TableName" })
                table.Columns.Add(column, typeof(string));
            table.Columns.Add("RecordCount", typeof(int));
            table.Rows.Add(Name, Alias, configuration?.DataSourceTypeDescription, configuration?.FileName, configuration?.TableName, InputTable?.RecordCount ?? 0);
            return table;
        }

        private static ProperCaseOptions LoadProperCaseOptions()
        {
            var options = new ProperCaseOptions(App.Paths.ProperCaseStorage);
            options.Load();
            return options;
        }

        public override void Dispose()
        {
            TransformedValuesTable?.Dispose();
            TransformedValuesTable = null;
            base.Dispose();
        }

        /// <summary>The first records of a table, for a preview.</summary>
        private sealed class FirstRecords : IContainer2CoordsMapper
        {
            private readonly IContainer2CoordsMapper _table;

            public FirstRecords(IContainer2CoordsMapper table, int recordCount)
            {
                _table = table;
                RecordCount = recordCount;
            }

            public int RecordCount { get; }
            public int ColumnCount => _table.ColumnCount;
            public string GetColumnName(int colIndex) => _table.GetColumnName(colIndex);
            public object GetData(int rowIndex, int colIndex) => _table.GetData(rowIndex, colIndex);
            public void SetData(object obj, int rowIndex, int colIndex) => _table.SetData(obj, rowIndex, colIndex);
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
                ReplaceTransformedTable(null, false);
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
