using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.Tests.gardelio.DataProfile;

namespace gardelio.Tests.gardelio.MatchingTabs
{
    /// <summary>Projects with sources ready for matching, and what the match results hold.</summary>
    internal static class MatchingTestData
    {
        /// <summary>
        /// Known duplicates: rows 0-2 are one person (row 1 a misspelt first name, row 2 the first
        /// and last names swapped), rows 3 and 4 another (row 3 without a phone); row 5 is alone.
        /// </summary>
        internal const string CustomersCsv =
            "First,Last,Phone,City\n" +
            "John,Smith,555-0101,Boston\n" +
            "Jon,Smith,555-0101,Boston\n" +
            "Smith,John,555-0101,Boston\n" +
            "Mary,Jones,,Denver\n" +
            "Mary,Jones,555-0199,Denver\n" +
            "Peter,Brown,555-0300,Austin\n";

        /// <summary>Row 0 is near-identical to the customers' row 4; row 1 matches nobody.</summary>
        internal const string LeadsCsv =
            "FirstName,Last,Phone,Town\n" +
            "Mary,Jones,555-0199,Denver.\n" +
            "Zed,Quill,555-0999,Reno\n";

        /// <summary>
        /// Imports a CSV text as a source with its alias, as the Data Import tab does, and gives it
        /// the table a transformation with no column settings yields: its loaded table.
        /// </summary>
        internal static DataSourceInfo AddSource(ProjectInfo project, string name, string csv, bool transformLater = false)
        {
            var source = DataProfileTabTests.Import(project, name, csv);
            source.Alias = name;
            if (!transformLater)
                source.TransformedValuesTable = source.InputTable;
            return source;
        }

        internal static ProjectInfo NewProject() => DataProfileTabTests.NewProject();

        /// <summary>Appends a criterion per field of the first table, as a double-click on the field does.</summary>
        internal static void AddCriteria(MatchDefinitionBuilder builder, params string[] firstTableFields)
        {
            var table = builder.AvailableFields.GetTableName(0);
            foreach (var field in firstTableFields)
            {
                builder.EditMode = MatchDefinitionBuilderCore.EditModes.Append;
                builder.AddToActiveDefinition(new MatchDefinitionBuilderCore.DragInfo(table, builder.AvailableFields.FindRow(table, field)));
            }
        }

        /// <summary>Sets an option of a criterion of the active definition as its grid cell does.</summary>
        internal static void SetOption(MatchDefinitionBuilder builder, int row, MatchDefinitionVisualizator.StaticFields option, object value)
        {
            builder.ActiveMatchDefinitionVisualizator.SetData(value, row, builder.TablesCount + (int)option);
        }

        /// <summary>The scenario of the known duplicates: pairs of all sources, fields mapped automatically, first and last name a crossed group.</summary>
        internal static ProjectInfo KnownDuplicatesProject(bool withLeads = true, Action<ProjectInfo> transform = null)
        {
            var project = NewProject();
            AddSource(project, "customers", CustomersCsv, transform != null);
            if (withLeads)
                AddSource(project, "leads", LeadsCsv, transform != null);
            transform?.Invoke(project);
            DefineKnownDuplicatesScenario(project, withLeads);
            return project;
        }

        /// <summary>The known duplicates' scenario on a project's sources: pairs of all of them, "First" and "City" mapped by hand when the leads are there, first and last name a crossed group.</summary>
        internal static void DefineKnownDuplicatesScenario(ProjectInfo project, bool withLeads = true)
        {
            var builder = project.MatchDefinitionBuilder;
            builder.MatchingDataSourcePairsVisualizator.MakePairs(MatchingDataSourcePairsVisualizator.PairsType.All, true);
            builder.InitOrRefresh();
            if (withLeads)
            {
                // "FirstName" and "Town" have no namesake in the first table: mapped by hand.
                var row = builder.AvailableFields.MappedFieldsRowList.IndexOf(builder.AvailableFields.FindRow("customers", "First"));
                builder.AvailableFields.SetData("FirstName", row, 1);
                row = builder.AvailableFields.MappedFieldsRowList.IndexOf(builder.AvailableFields.FindRow("customers", "City"));
                builder.AvailableFields.SetData("Town", row, 1);
            }
            AddCriteria(builder, "First", "Last", "Phone", "City");
            SetOption(builder, 0, MatchDefinitionVisualizator.StaticFields.Customers, "1");
            SetOption(builder, 1, MatchDefinitionVisualizator.StaticFields.Customers, "1");
            SetOption(builder, 0, MatchDefinitionVisualizator.StaticFields.References, "1");
            SetOption(builder, 1, MatchDefinitionVisualizator.StaticFields.References, "1");
            SetOption(builder, 2, MatchDefinitionVisualizator.StaticFields.PermissiveFirstEmpty, true);
            SetOption(builder, 3, MatchDefinitionVisualizator.StaticFields.AlphanumericOnly, true);
        }

        /// <summary>Runs the scenario as "Start matching" does.</summary>
        internal static MatchEngine Run(ProjectInfo project)
        {
            var builder = project.MatchDefinitionBuilder;
            var engine = project.CreateMatchEngine();
            engine.DoIndex();
            engine.DoMatch(builder.MaxMatchesForOneRow, true, builder.MaxMatchesPerGroup);
            engine.ProcessFinalResults(true);
            builder.LastRunHash = builder.GetPortableHashCode(engine.FinalScoresGroupsTable, false);
            project.DoAfterMatch();
            return engine;
        }

        /// <summary>The groups of the groups table, each as "source:record" texts in its order.</summary>
        internal static List<string> Groups(MatchEngine engine)
        {
            var table = engine.FinalScoresGroupsTable;
            return Enumerable.Range(0, table.RecordCount)
                .GroupBy(r => (int)table.GetData(r, 1))
                .OrderBy(g => g.Key)
                .Select(g => string.Join(" ", g.Select(r => table.GetData(r, 3) + ":" + table.GetData(r, 4))))
                .ToList();
        }
    }
}
