using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;
using VelviNex.Project.Descriptors.MatchDefinition;
using VelviNex.Project.Descriptors.SourcePairs;

namespace gardelio.Matching
{
    /// <summary>
    /// A project's match scenario: which sources are matched with which, how their fields map
    /// onto each other, the match definitions and the run settings. Kept in the project file.
    /// </summary>
    public class MatchDefinitionBuilder : MatchDefinitionBuilderCore, IDisposable
    {
        private readonly ProjectInfo _projectInfo;

        public MatchDefinitionBuilder(ProjectInfo projectInfo)
        {
            _projectInfo = projectInfo;
            MatchingDataSourcePairsVisualizator = new MatchingDataSourcePairsVisualizator(projectInfo);
        }

        public MatchingDataSourcePairsVisualizator MatchingDataSourcePairsVisualizator { get; }

        /// <summary>Whether every two records of a group must match each other (otherwise a chain of matches makes a group).</summary>
        public bool AllRecordsInGoupMustBeSimilar { get; set; }

        /// <summary>Whether a summary report is made after each run.</summary>
        public bool AutogenerateReport { get; set; }

        /// <summary>The most matches kept for one record, the best first.</summary>
        public int MaxMatchesForOneRow { get; set; } = 10;

        /// <summary>The most records in a group; 0 for no limit.</summary>
        public int MaxMatchesPerGroup { get; set; }

        /// <summary>The hash of the scenario and results of the last run (GetPortableHashCode).</summary>
        public string LastRunHash { get; set; }

        /// <summary>Asked before the scenario is changed from outside its tab; false keeps it as it is.</summary>
        public event Func<bool> OnCancelBeforeProjectIsChanged;

        #region Tables and mapping

        /// <summary>Takes the source's transformed table as a table to match (at the end), or its new table object.</summary>
        public void Add(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo?.TransformedValuesTable != null)
                AvailableFields.AddOrReplaceTable(dataSourceInfo);
        }

        public void ReplaceAvailableFields(DataSourceInfo dataSourceInfo) => Add(dataSourceInfo);

        /// <summary>A source replaced by another (imported again): its table and fields are known by the new name.</summary>
        public void ReplaceInAvailableFields(DataSourceInfoCore oldDataSourceInfo, DataSourceInfoCore newDataSourceInfo)
        {
            RenameDataSource(oldDataSourceInfo?.Name, newDataSourceInfo?.Name);
            Add(newDataSourceInfo as DataSourceInfo);
        }

        /// <summary>Keeps the mapping and criteria of a table whose name changes.</summary>
        public void RenameDataSource(string oldName, string newName)
        {
            if (string.IsNullOrEmpty(oldName) || string.IsNullOrEmpty(newName) || AvailableFields[oldName] == null)
                return;
            AvailableFields.RenameTable(oldName, newName);
            foreach (var criteria in AllCriteria)
                criteria.RenameTable(oldName, newName);
        }

        /// <summary>
        /// Takes the project's sources as they are: the transformed tables in the project's
        /// order, a row for each field of the first table, the rows mapped automatically when
        /// nothing is mapped yet.
        /// </summary>
        public void InitOrRefresh()
        {
            foreach (var source in _projectInfo)
                Add(source);
            AvailableFields.SetTableOrder(_projectInfo.Where(s => s.TransformedValuesTable != null).Select(s => s.TransformedValuesTable.Name).ToList(),
                _projectInfo.Select(s => s.Name).Where(n => n != null).ToList());
            if (AvailableFields.TableCount == 0)
                return;
            if (AvailableFields.MappedFieldsRowList.All(r => r.IsEmpty))
            {
                AutoMap();
                return;
            }
            var first = AvailableFields[0];
            for (var j = 0; j < first.Count; j++)
            {
                if (AvailableFields.FindRow(first.TableName, first[j].FieldName) != null)
                    continue;
                var row = AvailableFields.NewRow();
                row[first.TableName] = first[j];
                AvailableFields.MappedFieldsRowList.Add(row);
            }
            AvailableFields.EnsureLastRowIsEmptyIfNeeded();
        }

        /// <summary>Unmaps, in the mapping and the criteria, the fields their tables no longer have.</summary>
        public void UnmapRemovedFields()
        {
            foreach (var table in AvailableFields.Tables)
            {
                foreach (var row in AvailableFields.MappedFieldsRowList)
                    if (row[table.TableName] != null && !table.Contains(row[table.TableName].FieldName))
                        row[table.TableName] = null;
                foreach (var criteria in AllCriteria)
                {
                    var fieldName = criteria.GetMappedFieldName(table.TableName, out var isMapped);
                    if (isMapped && !table.Contains(fieldName))
                        criteria.SetMappedFieldName(table.TableName, null);
                }
            }
            AvailableFields.EnsureLastRowIsEmptyIfNeeded();
        }

        /// <summary>Maps automatically, when the change is not refused (OnCancelBeforeProjectIsChanged).</summary>
        public void InitialMapping()
        {
            if (OnCancelBeforeProjectIsChanged != null && !OnCancelBeforeProjectIsChanged())
                return;
            InitOrRefresh();
            if (AvailableFields.TableCount > 0)
                AutoMap();
        }

        /// <summary>A row per field of the first table; each other table's field goes to the row of the field with the same name (letters and digits, any case).</summary>
        public void AutoMap()
        {
            ClearMapFields();
            for (var t = 1; t < AvailableFields.TableCount; t++)
            {
                var table = AvailableFields[t];
                for (var j = 0; j < table.Count; j++)
                {
                    var key = Key(table[j].FieldName);
                    var row = AvailableFields.MappedFieldsRowList.FirstOrDefault(r =>
                        r[AvailableFields.GetTableName(0)] != null && r[table.TableName] == null && Key(r[AvailableFields.GetTableName(0)].FieldName) == key);
                    if (row != null)
                        row[table.TableName] = table[j];
                }
            }
            AvailableFields.EnsureLastRowIsEmptyIfNeeded();
            DoOnProjectChanged();
        }

        /// <summary>Row i maps the i-th field of every table.</summary>
        public void SequentialMapFields()
        {
            AvailableFields.MappedFieldsRowList.Clear();
            var rowCount = AvailableFields.Tables.Select(t => t.Count).DefaultIfEmpty(0).Max();
            for (var j = 0; j < rowCount; j++)
            {
                var row = AvailableFields.NewRow();
                foreach (var table in AvailableFields.Tables.Where(t => j < t.Count))
                    row[table.TableName] = table[j];
                AvailableFields.MappedFieldsRowList.Add(row);
            }
            AvailableFields.EnsureLastRowIsEmptyIfNeeded();
            DoOnProjectChanged();
        }

        /// <summary>A row per field of the first table, the other tables not mapped.</summary>
        public void ClearMapFields()
        {
            AvailableFields.MappedFieldsRowList.Clear();
            var first = AvailableFields[0];
            for (var j = 0; first != null && j < first.Count; j++)
            {
                var row = AvailableFields.NewRow();
                row[first.TableName] = first[j];
                AvailableFields.MappedFieldsRowList.Add(row);
            }
            AvailableFields.EnsureLastRowIsEmptyIfNeeded();
            DoOnProjectChanged();
        }

        private static string Key(string fieldName) => new string((fieldName ?? string.Empty).Where(char.IsLetterOrDigit).Select(char.ToUpperInvariant).ToArray());

        #endregion

        /// <summary>
        /// Whether the scenario can run: a table per source, and in each definition at least one
        /// included criterion.
        /// </summary>
        public bool IsValid(int dataSourceCount)
        {
            return dataSourceCount > 0 && TablesCount == dataSourceCount && MultipleMatchDefinitionsManager.Count > 0
                   && MultipleMatchDefinitionsManager.Visualizators.All(v => v.MatchCriteriaList.InternalMatchCriteriaList.Any(c => c.Include));
        }

        #region Hash, file

        /// <summary>
        /// A hash of the scenario (pairs, mapping, definitions, limits) that stays the same from
        /// run to run and machine to machine; with a results table, also of its shape. The report
        /// setting counts only with withAutogenerateReport.
        /// </summary>
        public string GetPortableHashCode(IContainer2CoordsMapper resultsTable = null, bool withAutogenerateReport = false)
        {
            var spec = ToSpec();
            spec.LastRunHash = null;
            if (!withAutogenerateReport)
                spec.AutogenerateReport = false;
            var text = new StringBuilder();
            using (var writer = new StringWriter(text))
            {
                new XmlSerializer(typeof(MatchDefinitionSpec)).Serialize(writer, spec);
                new XmlSerializer(typeof(SourcePairsSpec)).Serialize(writer, MatchingDataSourcePairsVisualizator.ToSpec());
            }
            if (resultsTable != null)
            {
                text.Append('|').Append(resultsTable.RecordCount).Append('|').Append(resultsTable.ColumnCount);
                for (var i = 0; i < resultsTable.ColumnCount; i++)
                    text.Append('|').Append(resultsTable.GetColumnName(i));
            }
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Whether the scenario is the one the results table was made with (LastRunHash); when no
        /// run has been recorded, emptyHashIsSame.
        /// </summary>
        public bool ScenarioSameAsSaved(IContainer2CoordsMapper resultsTable, bool emptyHashIsSame)
        {
            if (string.IsNullOrEmpty(LastRunHash))
                return emptyHashIsSame;
            return LastRunHash == GetPortableHashCode(resultsTable);
        }

        /// <summary>The mapping, definitions and settings as the project file keeps them (the pairs: MatchingDataSourcePairsVisualizator.ToSpec).</summary>
        public MatchDefinitionSpec ToSpec()
        {
            var spec = new MatchDefinitionSpec
            {
                AllRecordsInGoupMustBeSimilar = AllRecordsInGoupMustBeSimilar,
                AutogenerateReport = AutogenerateReport,
                MaxMatchesForOneRow = MaxMatchesForOneRow,
                MaxMatchesPerGroup = MaxMatchesPerGroup,
                LastRunHash = LastRunHash
            };
            foreach (var row in AvailableFields.MappedFieldsRowList.Where(r => !r.IsEmpty))
            {
                var rowSpec = new MappedFieldSpec { Include = row.Include };
                foreach (var field in row.Fields.OrderBy(f => AvailableFields.IndexOfTable(f.TableName)).ThenBy(f => f.TableName, StringComparer.Ordinal))
                    rowSpec.MappedFields[field.TableName] = field.FieldName;
                spec.MappedFields.MappedFields.Add(rowSpec);
            }
            foreach (var visualizator in MultipleMatchDefinitionsManager.Visualizators)
            {
                var definition = new DefinitionSpec();
                foreach (var c in visualizator.MatchCriteriaList.InternalMatchCriteriaList)
                {
                    var criteriaSpec = new MatchCriteriaSpec
                    {
                        Include = c.Include, NoCase = c.NoCase, AlphanumericOnly = c.AlphanumericOnly, RemoveDiacritics = c.RemoveDiacritics,
                        PermissiveFirstEmpty = c.PermissiveFirstEmpty, PermissiveBothEmpty = c.PermissiveBothEmpty,
                        Permissive5MatchingTwoFieldsNonEmpty = c.Permissive5MatchingTwoFieldsNonEmpty, GroupId = c.GroupId,
                        CrossColumnGroupId = c.CrossColumnGroupId, CrossColumnNonMatch = c.CrossColumnNonMatch, EmptyToMinScore = c.EmptyToMinScore,
                        WordOrderIrregularity = c.WordOrderIrregularity, Level = c.Level, GroupWeight = c.GroupWeight, MaxEmptyWeight = c.MaxEmptyWeight
                    };
                    foreach (var tableName in c.TableNames.OrderBy(AvailableFields.IndexOfTable).ThenBy(n => n, StringComparer.Ordinal))
                        criteriaSpec.TableFieldDictionary[tableName] = c.GetMappedFieldName(tableName, out _);
                    definition.MatchCriteriaList.Add(criteriaSpec);
                }
                spec.Definitions.Definitions.Add(definition);
            }
            return spec;
        }

        /// <summary>Takes the scenario of a project file; the tables come from the project's sources (InitOrRefresh).</summary>
        public void Load(MatchDefinitionSpec spec, SourcePairsSpec pairs)
        {
            MatchingDataSourcePairsVisualizator.Load(pairs);
            if (spec == null)
                return;
            AllRecordsInGoupMustBeSimilar = spec.AllRecordsInGoupMustBeSimilar;
            AutogenerateReport = spec.AutogenerateReport;
            MaxMatchesForOneRow = spec.MaxMatchesForOneRow;
            MaxMatchesPerGroup = spec.MaxMatchesPerGroup;
            LastRunHash = spec.LastRunHash;
            AvailableFields.MappedFieldsRowList.Clear();
            foreach (var rowSpec in spec.MappedFields.MappedFields)
            {
                var row = AvailableFields.NewRow();
                row.Include = rowSpec.Include;
                foreach (var field in rowSpec.MappedFields.Where(f => !string.IsNullOrEmpty(f.Value)))
                    row[field.Key] = new FieldMapInfo(field.Key, field.Value);
                AvailableFields.MappedFieldsRowList.Add(row);
            }
            MultipleMatchDefinitionsManager.Visualizators.Clear();
            foreach (var definition in spec.Definitions.Definitions.DefaultIfEmpty(new DefinitionSpec()))
            {
                NewMatchDefinition();
                foreach (var c in definition.MatchCriteriaList)
                {
                    var criteria = new MatchCriteria
                    {
                        Include = c.Include, NoCase = c.NoCase, AlphanumericOnly = c.AlphanumericOnly, RemoveDiacritics = c.RemoveDiacritics,
                        PermissiveFirstEmpty = c.PermissiveFirstEmpty, PermissiveBothEmpty = c.PermissiveBothEmpty,
                        Permissive5MatchingTwoFieldsNonEmpty = c.Permissive5MatchingTwoFieldsNonEmpty, GroupId = c.GroupId,
                        CrossColumnGroupId = c.CrossColumnGroupId, CrossColumnNonMatch = c.CrossColumnNonMatch, EmptyToMinScore = c.EmptyToMinScore,
                        WordOrderIrregularity = c.WordOrderIrregularity, Level = c.Level, GroupWeight = c.GroupWeight, MaxEmptyWeight = c.MaxEmptyWeight
                    };
                    foreach (var field in c.TableFieldDictionary)
                        criteria.SetMappedFieldName(field.Key, field.Value);
                    ActiveMatchDefinitionVisualizator.MatchCriteriaList.Add(criteria);
                }
            }
            SetActiveVisualizator(0);
        }

        /// <summary>A copy of the scenario (the results' scenario, kept while this one is edited).</summary>
        public MatchDefinitionBuilder Copy()
        {
            var copy = new MatchDefinitionBuilder(_projectInfo);
            copy.Load(ToSpec(), MatchingDataSourcePairsVisualizator.ToSpec());
            foreach (var table in AvailableFields.Tables)
                copy.Add(table.DataSourceInfo);
            return copy;
        }

        #endregion

        /// <summary>The scenario holds no files or handles; it stays usable after Dispose.</summary>
        public void Dispose()
        {
        }
    }
}
