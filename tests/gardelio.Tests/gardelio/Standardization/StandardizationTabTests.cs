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
                            var inGroup = Field<GridView>(form, "fieldsToMergeGridView");
                            Assert.Equal(new[] { "Street", "City" }, Enumerable.Range(0, inGroup.RowCount).Select(r => inGroup.GetRowCellDisplayText(r, inGroup.Columns[0])));
                            var comma = Field<RadioGroup>(form, "delimiterRadioGroup").Controls.OfType<RadioButton>().Single(b => b.Text == "Comma");
                            comma.Focus();
                            comma.PerformClick();
                            // A count that a block of fewer fields could not hold stays when its block is focused again.
                            var count = Field<SpinEdit>(form, "onlyFirstNotEmptyValuesSpinEdit");
                            count.Value = 2;
                            Click(form, "Add merged field");
                            available.FocusedRowHandle = Field<System.Collections.Generic.List<string>>(form, "tmpAvailableFieldNames").IndexOf("Name");
                            Click(form, "Add field");
                            var blocks = Field<GridView>(form, "mergedFieldsGridView");
                            blocks.FocusedRowHandle = 0;
                            Assert.Equal(2, count.Value);
                            blocks.FocusedRowHandle = 1;
                            Assert.Equal(0, count.Value);
                            Click(form, "Remove merged fields");
                            Click(form, "Ok");
                        }));

                    project.RunTransformation();
                    var merged = source.MergeBlocksStorage[0].Name;
                    Assert.Equal(new[] { "12 Main St.,Oslo", "4 High St.,Rome", "9 Park St.,Oslo" }, Values(source, merged));
                }
            }
        }

        /// <summary>The row of the WordSmith grid that holds these words.</summary>
        private static int WordsRow(GridView view, string words) =>
            Enumerable.Range(0, view.RowCount).Single(r => string.Equals(Convert.ToString(view.GetRowCellValue(r, view.Columns[0])), words, StringComparison.OrdinalIgnoreCase));

        [Fact]
        public void AWordSmithDictionaryBuiltFromAColumnReplacesWordsAndFillsANewColumn()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    Focus(control, "Street");
                    Run(() => Handle(control, "wordSmithButtonEdit_OnButtonClick"),
                        On<WordSmithForm>(form => ClickItem(form, "Find words")),
                        () =>
                        {
                            var smith = Field<WordSmithControl>(Open<WordSmithForm>(), "wordSmithControl");
                            return !smith.IsProcessRunning && Field<GridView>(smith, "gridView").RowCount > 0;
                        },
                        On<WordSmithForm>(form =>
                        {
                            var view = Field<GridView>(Field<WordSmithControl>(form, "wordSmithControl"), "gridView");
                            view.SetRowCellValue(WordsRow(view, "st"), view.Columns[(int)WordSmithVisualizator.Fields.REPLACEMENT], "Street");
                            view.SetRowCellValue(WordsRow(view, "main st"), view.Columns[(int)WordSmithVisualizator.Fields.NEWCOLUMNNAME], "Road");
                            form.Close();
                        }),
                        Answer("No"));

                    project.RunTransformation();
                    Assert.Equal(new[] { "12 Main Street", "4 High Street", "9 Park Street" }, Values(source, "Street"));
                    Assert.Equal(new[] { "Main St", "", "" }, Values(source, "Road"));
                }
            }
        }

        [Fact]
        public void TheTransformationsAreSavedWithTheProjectAndReadAgainWhenItIsOpened()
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
                }
                var name = source.ColumnTransformationList.Find("Name");
                name.ProperCaseSettings = new ProperCaseSettings { UseProperCase = true, ToUpperAfterMc = true };
                var phone = source.ColumnTransformationList.Find("Phone");
                phone.RegExSettings.Expression = @"(\d{3})\D*(\d{3})\D*(\d{4})";
                phone.RegExSettings.FormatExpression = "$1-$2-$3";
                source.MergeBlocksStorage.Add(new MergeBlockSingleStorage("Place", new System.Collections.Generic.List<string> { "Street", "City" }) { Delimiter = "," });
                project.RunTransformation();
                var file = project.FullProjectFileName;
                project.Save(file);

                using (var opened = new ProjectInfo(null, null, null))
                {
                    Assert.True(opened.Load(file, false), opened.LastError);
                    var again = opened[0];
                    Assert.Equal(source.ColumnTransformationList.Find("Street").CharactersToReplace, again.ColumnTransformationList.Find("Street").CharactersToReplace);
                    Assert.Equal(name.ProperCaseSettings, again.ColumnTransformationList.Find("Name").ProperCaseSettings);
                    Assert.Equal("$1-$2-$3", again.ColumnTransformationList.Find("Phone").RegExSettings.FormatExpression);
                    Assert.Equal(phone.RegExSettings.Expression, again.ColumnTransformationList.Find("Phone").RegExSettings.Expression);
                    Assert.Equal(new[] { "Street", "City" }, again.MergeBlocksStorage[0].MergedFieldNames);
                    Assert.True(again.IsProcessed());
                    Assert.Equal(new[] { "12 Main Street,Oslo", "4 High Street,Rome", "9 Park Street,Oslo" }, Values(again, "Place"));
                }
            }
        }

        [Fact]
        public void ARegularExpressionThatDoesNotParseIsReportedInTheColumnsGridAndUnderIt()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    var phone = Focus(control, "Phone");
                    var view = ColumnsView(control);
                    view.SetRowCellValue(view.FocusedRowHandle, view.Columns[19], "(\\d{3}");

                    Assert.NotEqual(string.Empty, view.GetRowCellValue(view.FocusedRowHandle, view.Columns[22]));
                    Assert.Equal(phone.RegExErrorMessage, view.GetRowCellValue(view.FocusedRowHandle, view.Columns[22]));
                    Assert.Contains("Phone", Field<MemoEdit>(control, "errorMemoEdit").Text);
                    project.RunTransformation();
                    Assert.Equal(new[] { "(212) 555-0101", "212.555.0102", "415 555 0103" }, Values(source, "Phone"));
                    Assert.All(Values(source, "Regex error Phone"), v => Assert.Equal(phone.RegExErrorMessage, v));
                }
            }
        }

        /// <summary>Picks a column type in the menu of the column's type button, as the user does.</summary>
        internal static void PickType(TransformationControl control, DataSourceInfo source, string column, string type)
        {
            var transformation = Focus(control, column);
            var view = ColumnsView(control);
            var menu = (DevExpress.Utils.Menu.DXPopupMenu)typeof(TransformationControl).GetMethod("PopulateTypePopup", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { transformation, view, view.FocusedRowHandle, source });
            var item = menu.Items.Concat(menu.Items.OfType<DevExpress.Utils.Menu.DXSubMenuItem>().SelectMany(m => m.Items)).Single(i => i.Caption == type);
            var strip = (ToolStripItem)typeof(DevExpress.Utils.Menu.DXMenuItem).GetMethod("CreateStripItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, null);
            strip.PerformClick();
        }

        [Fact]
        public void ATypePickedForAColumnPredictsItsTransformationType()
        {
            using (var project = NewProject())
            using (var window = new Form())
            {
                var source = Import(project, "people", PeopleCsv);
                var control = new TransformationControl { Dock = DockStyle.Fill };
                window.Controls.Add(control);
                window.Show();
                control.AssignProject(project);

                PickType(control, source, "Phone", "Phone");
                var phone = source.ColumnTransformationList.Find("Phone");
                Assert.Equal(global::gardelio.DataProfile.ProfTypes.Phone, phone.ProfiledType.Type);
                Assert.Equal(TransformationTypes.Phone, phone.TransformationType);
                Assert.Equal(TransformationTypesSource.Predicted, phone.TransformationTypeSource);
                project.RunTransformation();
                Assert.Equal(new[] { "2125550101", "2125550102", "4155550103" }, Values(source, "Phone"));
            }
        }

        [Fact]
        public void APickedTypeDoesNotChangeATransformationTypeTheUserChose()
        {
            using (var project = NewProject())
            using (var window = new Form())
            {
                var source = Import(project, "people", PeopleCsv);
                var phone = source.ColumnTransformationList.Find("Phone");
                phone.TransformationTypeSource = TransformationTypesSource.UserDefined;
                var control = new TransformationControl { Dock = DockStyle.Fill };
                window.Controls.Add(control);
                window.Show();
                control.AssignProject(project);

                PickType(control, source, "Phone", "Phone");
                Assert.Equal(global::gardelio.DataProfile.ProfTypes.Phone, phone.ProfiledType.Type);
                Assert.Equal(TransformationTypes.String, phone.TransformationType);
                project.RunTransformation();
                Assert.Equal("(212) 555-0101", Values(source, "Phone")[0]);
            }
        }

        [Fact]
        public void AnUnregisteredCopyCannotExportTheTransformedData()
        {
            using (var project = NewProject())
            {
                Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    Assert.False(Field<DevExpress.XtraBars.BarButtonItem>(control, "exportBarButtonItem").Enabled);
                    Assert.True(Field<DevExpress.XtraBars.BarButtonItem>(control, "mergeFieldsBarButtonItem").Enabled);
                }
            }
        }

        [Fact]
        public void TheTransformationTellsItsProgressAndTheFolderItFillsAndACancelledRunKeepsTheOldTable()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    var progress = new System.Collections.Generic.List<double>();
                    var folders = new System.Collections.Generic.List<string>();
                    DataEvents.OnProgress = (count, message, unit, perSecond, total) => progress.Add(count);
                    try
                    {
                        project.RunTransformation(folders.Add);
                    }
                    finally
                    {
                        DataEvents.OnProgress = null;
                    }
                    Assert.Contains(3.0, progress);
                    Assert.Equal(source.InputTable.FilesPath, folders.Distinct().Single());
                    var transformed = source.TransformedValuesTable;

                    source.ColumnTransformationList.Find("City").UpperCase = true;
                    source.CreateDiagram(0, false, OperationModes.Normal);
                    Assert.False(source.IsProcessed());
                    DataEvents.TokenSource.Cancel();
                    try
                    {
                        Assert.ThrowsAny<OperationCanceledException>(() => project.RunTransformation());
                    }
                    finally
                    {
                        DataEvents.CreateNewCancelationToken();
                    }
                    Assert.False(source.IsProcessed());
                    project.RunTransformation();
                    Assert.Equal(new[] { "OSLO", "ROME", "OSLO" }, Values(source, "City"));
                }
            }
        }

        [Fact]
        public void APatternPickedInThePatternBuilderBecomesTheColumnsRegularExpressionAndClearsItsOldOutputFormat()
        {
            var phonePattern = new global::PatternBuilder.Storage.MsSqlStorage.Regexp
            {
                Id = Guid.NewGuid(), Name = "US phone", Alias = "US phone", Expression = @"(\d{3})\D*(\d{3})\D*(\d{4})",
                CategoryName = "Phones", ShowInUi = true, UseForMatch = true
            };
            var storage = new global::PatternBuilder.RegExpEditor.RegexpStorage.RegexpStorage();
            storage.RegexpTable.Items.Add(phonePattern);
            global::PatternBuilder.Storage.MsSqlStorage.DataContext.ProjectSpecificRegexpStorage = storage;
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    var phone = Focus(control, "Phone");
                    phone.RegExSettings.FormatExpression = "$1";
                    Run(() => Handle(control, "regExButtonEdit_OnButtonClick", new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(
                            new DevExpress.XtraEditors.Controls.EditorButton { Caption = "Edit..." })),
                        On<global::PatternBuilder.RegularExpressions.PatternListDialog>(dialog =>
                        {
                            dialog.PatternControl.SelectedPatternsId = new System.Collections.Generic.List<Guid> { phonePattern.Id };
                            Click(dialog, "OK");
                        }));

                    Assert.Equal(phonePattern.Expression, phone.RegExSettings.Expression);
                    Assert.Equal(string.Empty, phone.RegExSettings.FormatExpression);
                    project.RunTransformation();
                    Assert.Equal(new[] { "212) 555-0101", "212.555.0102", "415 555 0103" }, Values(source, "Phone"));
                }
            }
        }

        [Fact]
        public void ProperCaseAndMergedFieldsAreConfirmedWithAnOkInsideTheirWindow()
        {
            Func<Control, bool> inside = button =>
                button.FindForm().ClientRectangle.Contains(button.FindForm().RectangleToClient(button.RectangleToScreen(button.ClientRectangle)));
            var okInside = new System.Collections.Generic.List<bool>();
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    Focus(control, "Name");
                    Run(() => Handle(control, "properCaseButtonEdit_OnButtonClick"),
                        On<ProperCaseSettingsForm>(form =>
                        {
                            okInside.Add(inside(Field<Control>(form, "ok_SimpleButton")));
                            All(form).OfType<CheckEdit>().Single(c => c.Text == "Use proper case").Checked = true;
                            Click(form, "OK");
                        }));
                    Run(() => ClickItem(control, "Merge fields"),
                        On<MergeFieldsEditorForm>(form =>
                        {
                            okInside.Add(inside(Field<Control>(form, "okSimpleButton")));
                            Click(form, "Add merged field");
                            Click(form, "Ok");
                        }));

                    Assert.Equal(new[] { true, true }, okInside);
                    Assert.True(Focus(control, "Name").ProperCase);
                    Assert.Equal(1, source.MergeBlocksStorage.Count);
                }
            }
        }
    }
}
