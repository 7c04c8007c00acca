using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using gardelio.Data.QualityII;
using gardelio.DataProfile;
using gardelio.Engine;
using gardelio.Matching;
using gardelio.Tests.gardelio.Standardization;
using Xunit;
using static gardelio.Tests.gardelio.MatchingTabs.MatchingTestData;

namespace gardelio.Tests.gardelio.Project
{
    /// <summary>Whether a project counts as saved, which closing it reads to ask for a save.</summary>
    [Collection("Matching")]
    public class ProjectSavedStateTests
    {
        [Fact]
        public void EachChangeThatTheProjectFileKeepsMakesTheProjectUnsaved()
        {
            using (var project = KnownDuplicatesProject())
            {
                var engine = Run(project);
                var rules = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
                var tab = StandardizationTabTests.Tab(project);
                var view = StandardizationTabTests.ColumnsView(tab);
                var changes = new Dictionary<string, Action>
                {
                    // Each as its screen makes it: the Standardization tab's handler of an edited cell, the
                    // profile's pattern options, the survivorship rules grid and button, a record dragged
                    // to another group.
                    ["upper case"] = () => StandardizationTabTests.Handle(tab, "activeColumnsGridView_CellValueChanging",
                        new CellValueChangedEventArgs(0, view.Columns.First(c => c.FieldName == "UpperCase"), true)),
                    ["pattern"] = () => project.ProfilerPatternOptions.AddItem(new PatternOptionItem(true, @"^\d{5}$", "Zip", RegexTypeGuesser.Types.Custom)),
                    ["rule"] = () => rules.SetData(ResultsOverwritter.Shortest, rules.OverwriteFieldRulesList.FindIndex(r => r.FieldName == "Last"), 1),
                    ["master"] = () => rules.DetermineMasterRecord(),
                    ["regroup"] = () => engine.FinalScoresGroupsTable.SetData(2, 0, 1)
                };

                var unsaved = changes.Where(change =>
                {
                    project.IsSaved = true;
                    change.Value();
                    return !project.IsSaved;
                }).Select(change => change.Key).ToList();

                tab.Dispose();
                Assert.Equal(changes.Keys, unsaved);
            }
        }
    }
}
