using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.Data;
using gardelio.ImportSourcesWizard.EventArguments;
using VelviNex.Data.Import.Descriptors;
using VelviNex.Data.Import.Entities;

namespace gardelio.ImportSourcesWizard
{
    /// <summary>
    /// What the import wizard works on: the chosen source type, the sources opened for it with
    /// their tables and custom queries, and the project the tables are imported into.
    /// </summary>
    public class ImportViewModel
    {
        private SourceDb? _selectedSource;

        public ImportViewModel()
        {
            SourceDescriptors = new List<SourceDescriptor>();
            Tables = new List<TableDescriptor>();
            CustomSqlElements = new List<CustomSqlElement>();
            ProjectSources = new List<string>();
            CurrentProjectDetails = new ProjectDetails();
        }

        /// <summary>The project the wizard imports into.</summary>
        public class ProjectDetails
        {
            /// <summary>Whether the imported tables are moved into the project's data folder.</summary>
            public bool ImportSourcesToProject { get; set; }

            /// <summary>The project's data folder.</summary>
            public string DataPath { get; set; }
        }

        public event EventHandler<DmeSourceChangedEventArgs> SourceTypeChanged;

        public SourceDb? SelectedSource
        {
            get { return _selectedSource; }
            set
            {
                var previous = _selectedSource;
                _selectedSource = value;
                SourceTypeChanged?.Invoke(this, new DmeSourceChangedEventArgs(value, previous));
            }
        }

        public List<SourceDescriptor> SourceDescriptors { get; private set; }

        /// <summary>The tables of every source, in the order of the sources.</summary>
        public List<TableDescriptor> Tables { get; private set; }

        /// <summary>The custom queries of the sources that allow one.</summary>
        public List<CustomSqlElement> CustomSqlElements { get; private set; }

        /// <summary>The tables to import: the picked tables, then the included custom queries under their names.</summary>
        public List<TableDescriptor> SelectedTables
        {
            get
            {
                var selected = Tables.Where(t => t.Selected).ToList();
                foreach (var element in CustomSqlElements.Where(e => e.Include && e.CustomSqlTable != null))
                {
                    element.CustomSqlTable.Alias = element.Name;
                    selected.Add(element.CustomSqlTable);
                }
                return selected;
            }
        }

        /// <summary>The names of the project's sources, upper case; an imported table may not take one of them.</summary>
        public IEnumerable<string> ProjectSources { get; set; }

        public ProjectDetails CurrentProjectDetails { get; private set; }

        public void ClearDescriptors()
        {
            SourceDescriptors.Clear();
            Tables.Clear();
            CustomSqlElements.Clear();
        }

        public void AddDescriptor(SourceDescriptor descriptor)
        {
            SourceDescriptors.Add(descriptor);
            Tables.AddRange(descriptor.Tables);
            if (descriptor.CustomSqlItem != null)
                CustomSqlElements.Add(descriptor.CustomSqlItem);
        }
    }
}
