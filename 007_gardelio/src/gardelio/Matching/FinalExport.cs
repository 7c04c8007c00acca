using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using gardelio.Data;
using gardelio.Engine;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;
using VelviNex.Api.Engine.ResultControls.Final_Export.EventArguments;

namespace gardelio.Matching
{
    /// <summary>
    /// The final export of a project's match results: one output record per group (its master
    /// record's values, as survivorship left them; the group's first record when none is flagged)
    /// and one per record of a source that is in no group, restricted to the data sets the
    /// settings include. The table made (system columns, then the mapped fields) becomes the
    /// engine's FinalExportTable. A handler of a progress event may cancel the run.
    /// </summary>
    public class FinalExport : IDisposable
    {
        public const string FileName = "final";
        public const string GroupIdColumn = "Group ID";
        public const string DataSourceColumn = "Data source";
        public const string DataSourceNameColumn = "Data source name";
        public const string RecordColumn = "Record";
        public const string MasterColumn = "Master";
        public const string SelectedColumn = "Selected";
        public const string NotDuplicateColumn = "Not duplicate";
        public const string DefinitionsColumn = "MDs";

        private readonly ProjectInfo _projectInfo;
        private readonly MatchEngine _matchEngine;
        private readonly FinalExportSettings _settings;
        private readonly MatchDefinitionBuilder _savedResults;

        public FinalExport(ProjectInfo projectInfo, MatchEngine matchEngine, FinalExportSettings settings, MatchDefinitionBuilder savedResults)
        {
            _projectInfo = projectInfo;
            _matchEngine = matchEngine;
            _settings = settings ?? new FinalExportSettings();
            _savedResults = savedResults ?? projectInfo.MatchDefinitionBuilder;
        }

        public event EventHandler<FinalExportProcessingGroupsEventArgs> GroupsProcessing;
        public event EventHandler<FinalExportProgressChangedEventArgs> ProcessGroupsProgress;
        public event EventHandler<FinalExportCreatingPreviewEventArgs> PreviewCreating;
        public event EventHandler<FinalExportProgressChangedEventArgs> CreatePreviewProgress;
        public event EventHandler PreviewCancelled;
        public event EventHandler<FinalExportRunningEventArgs> FinalExportExecuting;
        public event EventHandler<FinalExportProgressEventArgs> FinalExportProgress;
        public event EventHandler FinalExportExecuted;

        /// <summary>The system columns of the final table, in their order.</summary>
        public static readonly string[] SystemColumns =
            { GroupIdColumn, DataSourceColumn, DataSourceNameColumn, RecordColumn, MasterColumn, SelectedColumn, NotDuplicateColumn, DefinitionsColumn };

        private static readonly Type[] SystemColumnTypes =
            { typeof(int), typeof(int), typeof(string), typeof(int), typeof(bool), typeof(bool), typeof(bool), typeof(string) };

        /// <summary>Makes the final table (the engine's earlier one is dropped); it stays unmade when the run is cancelled.</summary>
        public void Run()
        {
            FinalExportExecuting?.Invoke(this, new FinalExportRunningEventArgs(DataEvents.ProgressTypes.Normal, 2));
            try
            {
                _matchEngine.DisposeFinalExportTable();
                var groups = _matchEngine.FinalScoresGroupsTable;
                if (groups == null)
                    return;
                var sources = _projectInfo.Select((s, i) => Tuple.Create(s, i)).Where(t => t.Item1.TransformedValuesTable != null).ToList();
                var fields = ResultOverwritterHelper.DataFieldNames(groups);

                var survivors = Survivors(groups, sources);
                if (survivors == null)
                    return;

                var unmatched = new List<Tuple<int, int>>();
                var grouped = new HashSet<long>(Enumerable.Range(0, groups.RecordCount).Where(r => Int(groups, r, MatchEngine.GroupIdFieldName) > 0)
                    .Select(r => Key(Int(groups, r, MatchEngine.DataSourceFieldName), Int(groups, r, MatchEngine.RecordFieldName))));
                for (var s = 0; s < sources.Count; s++)
                {
                    if (!Included(sources[s].Item2))
                        continue;
                    for (var record = 0; record < sources[s].Item1.TransformedValuesTable.RecordCount; record++)
                        if (!grouped.Contains(Key(s, record)))
                            unmatched.Add(Tuple.Create(s, record));
                }

                var total = survivors.Count + unmatched.Count;
                PreviewCreating?.Invoke(this, new FinalExportCreatingPreviewEventArgs("Creating the final table", total));
                Directory.CreateDirectory(_projectInfo.ResultsPath);
                var table = new OnDriveTable(_projectInfo.ResultsPath, FileName, FileAccess.ReadWrite, FileShare.ReadWrite, false, false,
                    OperationModes.Default, true, OnDriveTable.PrioritiesForMemory.PreferDisk, 0) { Name = FileName };
                for (var c = 0; c < SystemColumns.Length; c++)
                    table.AddField(SystemColumns[c], SystemColumnTypes[c], null);
                foreach (var field in fields)
                    table.AddField(field, typeof(object), null);

                var groupColumns = new[] { MatchEngine.GroupIdFieldName, MatchEngine.DataSourceFieldName, MatchEngine.RecordFieldName, MatchEngine.MasterFieldName,
                    MatchEngine.SelectedFieldName, MatchEngine.NotDuplicateFieldName, MatchEngine.DefinitionsFieldName }.Select(n => Column(groups, n)).ToArray();
                var fieldColumns = Enumerable.Range(groups.ColumnCount - fields.Count, fields.Count).ToArray();
                var written = 0;
                foreach (var row in survivors)
                {
                    var source = Int(groups, row, MatchEngine.DataSourceFieldName);
                    var values = new object[]
                    {
                        groups.GetData(row, groupColumns[0]), source, SourceName(sources, source), groups.GetData(row, groupColumns[2]),
                        groups.GetData(row, groupColumns[3]) is bool master && master, groups.GetData(row, groupColumns[4]) is bool selected && selected,
                        groups.GetData(row, groupColumns[5]) is bool notDuplicate && notDuplicate, groups.GetData(row, groupColumns[6])
                    };
                    table.AddRecord(values.Concat(fieldColumns.Select(c => groups.GetData(row, c))).ToArray());
                    if (!Step(CreatePreviewProgress, ++written, total))
                    {
                        Cancel(table);
                        return;
                    }
                }

                var mapping = _savedResults.AvailableFields.MappedFieldsRowList.Where(r => r.Include && r.FirstNotEmptyFieldMapInfo != null).ToList();
                foreach (var record in unmatched)
                {
                    var sourceTable = sources[record.Item1].Item1.TransformedValuesTable;
                    var values = new object[] { 0, record.Item1, SourceName(sources, record.Item1), record.Item2, false, false, false, string.Empty };
                    table.AddRecord(values.Concat(fields.Select(f => SourceValue(mapping, f, sourceTable, record.Item2))).ToArray());
                    if (!Step(CreatePreviewProgress, ++written, total))
                    {
                        Cancel(table);
                        return;
                    }
                }
                table.Flush();
                _matchEngine.FinalExportTable = table;
            }
            finally
            {
                FinalExportExecuted?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The row of each group that goes into the final table, in the order of the groups; null when cancelled.</summary>
        private List<int> Survivors(ITable2CoordsMapper groups, List<Tuple<DataSourceInfo, int>> sources)
        {
            var members = new Dictionary<int, List<int>>();
            var order = new List<int>();
            for (var row = 0; row < groups.RecordCount; row++)
            {
                var id = Int(groups, row, MatchEngine.GroupIdFieldName);
                var source = Int(groups, row, MatchEngine.DataSourceFieldName);
                if (id <= 0 || source < 0 || source >= sources.Count || !Included(sources[source].Item2))
                    continue;
                if (!members.TryGetValue(id, out var list))
                {
                    members[id] = list = new List<int>();
                    order.Add(id);
                }
                list.Add(row);
            }

            GroupsProcessing?.Invoke(this, new FinalExportProcessingGroupsEventArgs("Processing the groups", order.Count));
            var masterCol = Column(groups, MatchEngine.MasterFieldName);
            var survivors = new List<int>();
            foreach (var id in order.OrderBy(i => i))
            {
                var list = members[id];
                survivors.Add(list.Where(r => groups.GetData(r, masterCol) is bool master && master).DefaultIfEmpty(list[0]).First());
                if (!Step(ProcessGroupsProgress, survivors.Count, order.Count))
                {
                    PreviewCancelled?.Invoke(this, EventArgs.Empty);
                    return null;
                }
            }
            return survivors;
        }

        /// <summary>Tells one item done; false when a handler cancels.</summary>
        private bool Step(EventHandler<FinalExportProgressChangedEventArgs> handler, int done, int total)
        {
            var args = new FinalExportProgressChangedEventArgs(1);
            handler?.Invoke(this, args);
            FinalExportProgress?.Invoke(this, new FinalExportProgressEventArgs(total == 0 ? 100 : 100.0 * done / total, string.Empty, "records", string.Empty, total));
            return !args.Cancelled;
        }

        private void Cancel(OnDriveTable table)
        {
            table.ToDeleteFilesAfterClosing = true;
            table.Dispose();
            PreviewCancelled?.Invoke(this, EventArgs.Empty);
        }

        private bool Included(int projectIndex) =>
            projectIndex >= _settings.DataSetsToInclude.Length || _settings.DataSetsToInclude[projectIndex];

        private static string SourceName(List<Tuple<DataSourceInfo, int>> sources, int source) =>
            source >= 0 && source < sources.Count ? MatchingDataSourcePairsVisualizator.GetKey(sources[source].Item1) : string.Empty;

        private static object SourceValue(List<MappedFieldsRow> mapping, string field, ITable2CoordsMapper table, int record)
        {
            var fieldName = mapping.FirstOrDefault(r => r.Name == field)?[table.Name]?.FieldName;
            if (fieldName == null)
                return null;
            var col = Column(table, fieldName);
            return col < 0 ? null : table.GetData(record, col);
        }

        private static long Key(int source, int record) => ((long)source << 32) | (uint)record;

        private static int Int(IContainer2CoordsMapper table, int row, string column)
        {
            var value = table.GetData(row, Column(table, column));
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        private static int Column(IContainer2CoordsMapper table, string name)
        {
            for (var i = 0; i < table.ColumnCount; i++)
                if (string.Equals(table.GetColumnName(i), name, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        /// <summary>Nothing to free: the table made belongs to the engine.</summary>
        public void Dispose()
        {
        }
    }
}
