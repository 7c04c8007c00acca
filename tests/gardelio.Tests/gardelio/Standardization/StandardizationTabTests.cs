using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Reflection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data;
using gardelio.Data.DataTransformation;
using gardelio.DataTransformationGUI;
using gardelio.DataTransformationGUI.ProperCase;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;
using VelviNex.Transformation;
using Xunit;
using static gardelio.Tests.gardelio.DataProfile.DataProfileTabTests;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.Standardization
{
    /// <summary>
    /// The Standardization tab driven as the main window drives it: the project assigned, the tab
    /// activated, then the buttons of its columns grid and tool bar, with the dialogs they open
    /// answered as a user would; the transformation run and its table read.
    /// </summary>
    [Collection("Engine jobs")]
    public class StandardizationTabTests
    {
        internal const string PeopleCsv =
            "Name,Street,City,Phone\n" +
            "mcdonald o'brien,12 Main St.,Oslo,(212) 555-0101\n" +
            "ANN LEE,4 High St.,Rome,212.555.0102\n" +
            "bob stone,9 Park St.,Oslo,415 555 0103\n";

        /// <summary>The tab with a project of one source "people" assigned and the tab shown.</summary>
        internal static TransformationControl Tab(ProjectInfo project)
        {
            var control = new TransformationControl();
            control.AssignProject(project);
            control.Activate();
            return control;
        }

        /// <summary>The columns grid view of the shown source.</summary>
        internal static GridView ColumnsView(TransformationControl control) =>
            (GridView)All(control).OfType<GridControl>().First(g => g.Name == "columnsGridControl").MainView;

        /// <summary>Focuses the row of a column in the columns grid, as a click on its cell does.</summary>
        internal static ColumnTransformation Focus(TransformationControl control, string column)
        {
            var view = ColumnsView(control);
            var list = (ColumnTransformationList)view.Tag;
            var row = Enumerable.Range(0, list.Count).Single(i => list[i].FieldName == column);
            view.FocusedRowHandle = row;
            return list[row];
        }

        /// <summary>Runs one of the tab's own handlers, as its button does.</summary>
        internal static void Handle(TransformationControl control, string handler, object args = null)
        {
            var method = typeof(TransformationControl).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            method.Invoke(control, new[] { null, args });
        }

        /// <summary>The rows the preview of the shown source holds (the transformed first rows).</summary>
        internal static VirtualListDynamic Preview(TransformationControl control, DataSourceInfo source) =>
            (VirtualListDynamic)Field<System.Collections.IDictionary>(control, "TransformedDataGrids")[source]
                .GetType().GetProperty("DataSource").GetValue(Field<System.Collections.IDictionary>(control, "TransformedDataGrids")[source]);

        /// <summary>The transformed table's values of a column.</summary>
        internal static string[] Values(DataSourceInfo source, string column)
        {
            var table = source.TransformedValuesTable;
            var index = Enumerable.Range(0, table.ColumnCount).Single(i => table.GetColumnName(i) == column);
            return Enumerable.Range(0, table.RecordCount).Select(r => Convert.ToString(table.GetData(r, index))).ToArray();
        }

        [Fact]
        public void AssignedProjectShowsATabPerSourceWithItsColumnsAndThePreviewOfTheTransformedColumns()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    var list = (ColumnTransformationList)ColumnsView(control).Tag;
                    Assert.Equal(new[] { "Name", "Street", "City", "Phone" }, Enumerable.Range(0, list.Count).Select(i => list[i].FieldName));
                    var preview = Preview(control, source);
                    Assert.Equal(3, preview.Count);
                    project.RunTransformation();
                    Assert.True(source.IsProcessed());
                    Assert.Equal(new[] { "Oslo", "Rome", "Oslo" }, Values(source, "City"));
                }
            }
        }

        [Fact]
        public void ProperCaseOnANameColumnFollowsTheMcAndORulesAndTheExceptionList()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    Focus(control, "Name");
                    Run(() => Handle(control, "properCaseButtonEdit_OnButtonClick"),
                        On<ProperCaseSettingsForm>(form =>
                        {
                            foreach (var box in new[] { "Use proper case", "Capital after Mc (McDonald)", "Capital after O' (O'Brien)" })
                                All(form).OfType<CheckEdit>().Single(c => c.Text == box).Checked = true;
                            Click(form, "OK");
                        }));
                    Run(() => ClickItem(control, "Proper case options"),
                        On<ProperCaseOptionsDialog>(dialog =>
                        {
                            Field<MemoEdit>(Field<ProperCaseOptionsControl>(dialog, "CaseOptionsControl"), "ExceptionsMemoEdit").Lines = new[] { "LEE" };
                            Click(dialog, "OK");
                        }));

                    project.RunTransformation();
                    Assert.Equal(new[] { "McDonald O'Brien", "Ann LEE", "Bob Stone" }, Values(source, "Name"));
                }
            }
        }

        [Fact]
        public void StringsToReplaceAreReplacedInTheirColumn()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    Focus(control, "Street");
                    Run(() => Handle(control, "stringsReplaceButtonEdit_OnButtonClick"),
                        On<VelviNex.Transformation.StringsToReplaceForm>(form =>
                        {
                            form.CharactersToReplaceStorage.Add("St.", "Street");
                            Click(form, "OK");
                        }));

                    project.RunTransformation();
                    Assert.Equal(new[] { "12 Main Street", "4 High Street", "9 Park Street" }, Values(source, "Street"));
                }
            }
        }

        [Fact]
        public void APhoneIsExtractedWithARegularExpressionAndWrittenInItsOutputFormat()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    Focus(control, "Phone");
                    var view = ColumnsView(control);
                    view.SetRowCellValue(view.FocusedRowHandle, view.Columns[19], @"(\d{3})\D*(\d{3})\D*(\d{4})");
                    Run(() => Handle(control, "regExButtonEdit_OnButtonClick", new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(
                            new DevExpress.XtraEditors.Controls.EditorButton { Caption = "Edit Output" })),
                        On<EditRegexOutputDialog>(dialog =>
                        {
                            Field<TextEdit>(Field<EditRegexOutputControl>(dialog, "EditRegexOutputControl"), "OutputFormatTextEdit").Text = "$1-$2-$3";
                            Click(dialog, "OK");
                        }));

                    project.RunTransformation();
                    Assert.Equal(new[] { "212-555-0101", "212-555-0102", "415-555-0103" }, Values(source, "Phone"));
                }
            }
        }

        [Fact]
        public void TwoFieldsAreMergedWithTheChosenDelimiter()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    Run(() => ClickItem(control, "Merge fields"),
                        On<MergeFieldsEditorForm>(form =>
                        {
                            Click(form, "Add merged field");
                            var available = Field<GridView>(form, "availableFieldsGridView");
                            foreach (var field in new[] { "Street", "City" })
                            {
                                available.FocusedRowHandle = Field<System.Collections.Generic.List<string>>(form, "tmpAvailableFieldNames").IndexOf(field);
                                Assert.Equal(field, available.GetRowCellDisplayText(available.FocusedRowHandle, available.Columns[0]));
                                Click(form, "Add field");
                            }
                            var comma = Field<RadioGroup>(form, "delimiterRadioGroup").Controls.OfType<RadioButton>().Single(b => b.Text == "Comma");
                            comma.Focus();
                            comma.PerformClick();
                            Click(form, "Ok");
                        }));

                    project.RunTransformation();
                    var merged = source.MergeBlocksStorage[0].Name;
                    Assert.Equal(new[] { "12 Main St.,Oslo", "4 High St.,Rome", "9 Park St.,Oslo" }, Values(source, merged));
                }
            }
        }
    }
}
