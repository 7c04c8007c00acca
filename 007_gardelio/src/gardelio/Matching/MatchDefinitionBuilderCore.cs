using System;
using System.Collections.Generic;
using System.Linq;

namespace gardelio.Matching
{
    /// <summary>
    /// The editable part of a match scenario: the field mapping (AvailableFields) and the match
    /// definitions, with the one being edited (the active one).
    /// </summary>
    public class MatchDefinitionBuilderCore
    {
        /// <summary>How AddToActiveDefinition takes a dragged mapping row.</summary>
        public enum EditModes
        {
            /// <summary>The dragged table's field goes into the active criterion.</summary>
            Merge,
            /// <summary>The row's fields become a new criterion at the end.</summary>
            Append
        }

        /// <summary>A mapping row dragged from the table column of the given name.</summary>
        public class DragInfo
        {
            public DragInfo(string tableName, MappedFieldsRow mappedFieldsRow)
            {
                TableName = tableName;
                MappedFieldsRow = mappedFieldsRow;
            }

            public string TableName { get; }

            public MappedFieldsRow MappedFieldsRow { get; }
        }

        private MatchDefinitionVisualizator _activeMatchDefinitionVisualizator;

        public MatchDefinitionBuilderCore()
        {
            NewMatchDefinition();
        }

        public AvailableFields AvailableFields { get; } = new AvailableFields();

        public MultipleMatchDefinitionsManager MultipleMatchDefinitionsManager { get; } = new MultipleMatchDefinitionsManager();

        public EditModes EditMode { get; set; } = EditModes.Append;

        /// <summary>Whether the last SetData of a definition was refused.</summary>
        public bool SetDataCanceled { get; set; }

        public int TablesCount => AvailableFields.TableCount;

        /// <summary>Raised when the scenario changes.</summary>
        public event Action OnProjectChanged;

        internal void DoOnProjectChanged() => OnProjectChanged?.Invoke();

        /// <summary>The definition being edited; setting one that is not in the scenario is ignored.</summary>
        public MatchDefinitionVisualizator ActiveMatchDefinitionVisualizator
        {
            get => _activeMatchDefinitionVisualizator;
            set
            {
                if (value != null && MultipleMatchDefinitionsManager.Visualizators.Contains(value))
                    _activeMatchDefinitionVisualizator = value;
            }
        }

        public void SetActiveVisualizator(int index) => ActiveMatchDefinitionVisualizator = GetDefinitionVisualizator(index);

        public MatchDefinitionVisualizator GetDefinitionVisualizator(int index) => MultipleMatchDefinitionsManager.Visualizators[index];

        public int GetDefinitionVisualizatorIndex(MatchDefinitionVisualizator visualizator) =>
            MultipleMatchDefinitionsManager.Visualizators.IndexOf(visualizator);

        /// <summary>Adds an empty definition at the end and makes it the active one.</summary>
        public void NewMatchDefinition()
        {
            var visualizator = new MatchDefinitionVisualizator(this);
            MultipleMatchDefinitionsManager.Visualizators.Add(visualizator);
            _activeMatchDefinitionVisualizator = visualizator;
            DoOnProjectChanged();
        }

        /// <summary>Removes the definition at the index; the last one left stays. The active one becomes the one before it.</summary>
        public void Remove(int definitionIndex)
        {
            var visualizators = MultipleMatchDefinitionsManager.Visualizators;
            if (visualizators.Count <= 1 || definitionIndex < 0 || definitionIndex >= visualizators.Count)
                return;
            var removed = visualizators[definitionIndex];
            visualizators.RemoveAt(definitionIndex);
            if (_activeMatchDefinitionVisualizator == removed)
                _activeMatchDefinitionVisualizator = visualizators[Math.Max(0, definitionIndex - 1)];
            DoOnProjectChanged();
        }

        /// <summary>Removes the criterion from the definition that holds it.</summary>
        public void Remove(MatchCriteria matchCriteria)
        {
            foreach (var visualizator in MultipleMatchDefinitionsManager.Visualizators)
            {
                if (!visualizator.MatchCriteriaList.Remove(matchCriteria))
                    continue;
                if (visualizator.ActiveMatchCriteria == matchCriteria)
                    visualizator.ActiveMatchCriteria = null;
                DoOnProjectChanged();
                return;
            }
        }

        /// <summary>
        /// Adds a dragged mapping row to the active definition (EditMode): appended, its fields
        /// become a new criterion; merged, the dragged table's field (all the row's fields when
        /// the column is not a table's) goes into the active criterion. The criterion changed
        /// becomes the active one. A row with no field adds nothing.
        /// </summary>
        public void AddToActiveDefinition(DragInfo dragInfo)
        {
            var visualizator = ActiveMatchDefinitionVisualizator;
            var row = dragInfo?.MappedFieldsRow;
            if (visualizator == null || row == null || row.IsEmpty)
                return;
            var tableNames = Enumerable.Range(0, AvailableFields.TableCount).Select(AvailableFields.GetTableName).ToList();
            var isTableColumn = tableNames.Contains(dragInfo.TableName, StringComparer.OrdinalIgnoreCase);
            var criteria = visualizator.ActiveMatchCriteria;
            if (EditMode == EditModes.Append || criteria == null)
            {
                criteria = new MatchCriteria();
                foreach (var tableName in tableNames)
                    criteria.SetMappedFieldName(tableName, row[tableName]?.FieldName);
                visualizator.MatchCriteriaList.Add(criteria);
            }
            else
            {
                foreach (var tableName in isTableColumn ? new List<string> { dragInfo.TableName } : tableNames)
                    if (row[tableName] != null)
                        criteria.SetMappedFieldName(tableName, row[tableName].FieldName);
            }
            visualizator.ActiveMatchCriteria = criteria;
            DoOnProjectChanged();
        }

        /// <summary>Criteria of all definitions.</summary>
        public IEnumerable<MatchCriteria> AllCriteria =>
            MultipleMatchDefinitionsManager.Visualizators.SelectMany(v => v.MatchCriteriaList.InternalMatchCriteriaList);
    }
}
