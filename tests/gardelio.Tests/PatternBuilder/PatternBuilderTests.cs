using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using PatternBuilder.BusinessLayer.Entities;
using PatternBuilder.BusinessLayer.RegularExpression;
using PatternBuilder.BusinessLayer.RegularExpression.Generator;
using PatternBuilder.BusinessLayer.Services;
using PatternBuilder.Converter;
using PatternBuilder.Converter.Exceptions;
using PatternBuilder.Core.Entities.Data.PropertyObjects;
using PatternBuilder.Core.Settings;
using PatternBuilder.RegExpEditor.RegexpStorage;
using PatternBuilder.RegularExpressions;
using PatternBuilder.Storage.MsSqlStorage;
using gardelio.Tests.gardelio.App;
using gardelio.Tests.gardelio.DataProfile;
using gardelio.Tests.gardelio.Standardization;
using Xunit;
using static gardelio.Tests.TestEnvironment;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.PatternBuilder
{
    /// <summary>
    /// The Pattern Builder as the main program and its own screens use it: patterns kept in the
    /// project's storage through the service, the pattern list and its commands, the designer,
    /// generation from samples, the unit converter and the main program's EditPattern.
    /// </summary>
    [Collection("PatternBuilder")]
    public class PatternBuilderTests
    {
        /// <summary>A fresh project storage, set as the one every service works on.</summary>
        private static RegexpStorage NewStorage(params Regexp[] patterns)
        {
            var storage = new RegexpStorage();
            storage.RegexpTable.Items.AddRange(patterns);
            DataContext.ProjectSpecificRegexpStorage = storage;
            return storage;
        }

        private static Regexp Pattern(string name, string expression, string category = "Codes", Guid? projectId = null) => new Regexp
        {
            Id = Guid.NewGuid(),
            Name = name,
            Alias = name,
            Expression = expression,
            CategoryName = category,
            ShowInUi = true,
            UseForMatch = true,
            ProjectId = projectId ?? Guid.Empty
        };

        private static RegexpRelationItem Part(Regexp child, int x, int y = 0, RegexProperties options = null) => new RegexpRelationItem
        {
            Id = Guid.NewGuid(),
            ChildId = child.Id,
            IndexX = x,
            IndexY = y,
            Options = (options ?? new RegexProperties()).ToXml()
        };

        /// <summary>Clicks a tool bar item, or an item of one of its menus, that shows that text.</summary>
        private static void ClickBarItem(Control parent, string text)
        {
            IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
                items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
            var item = All(parent).OfType<ToolStrip>().SelectMany(s => Items(s.Items)).FirstOrDefault(i => i.Text == text && i.Enabled);
            if (item == null)
                throw new InvalidOperationException("No enabled item '" + text + "'");
            item.PerformClick();
        }

        private static void Type(Form form, string editName, string text) => Field<Control>(form, editName).Text = text;

        // ---- jobs ------------------------------------------------------------------------------

        [Fact]
        public void PatternListShowsACategoryPageByPageSortedAndFiltered()
        {
            NewStorage(Enumerable.Range(1, 23).Select(i => Pattern("Code " + i.ToString("00"), "C" + i + @"\d")).Concat(new[] { Pattern("Mail", @"\S+@\S+", "Email") }).ToArray());
            using (var form = new Form())
            using (var control = new PatternControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(control);
                form.Show();
                control.FillCategories();
                var view = Field<GridView>(control, "PatternsGridView");
                var categories = Field<GridView>(control, "GridViewCategory");

                categories.FocusedRowHandle = categories.LocateByValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(control, "GridColCategory"), "Codes");
                Assert.Equal(20, view.RowCount);
                Assert.Equal("Code 01", ((PatternListItem)view.GetRow(0)).Name);
                ClickBarItem(control, "Next");
                Assert.Equal(3, view.RowCount);
                Assert.Equal(2, control.GetCurrentPage());

                Field<DevExpress.XtraGrid.Columns.GridColumn>(control, "PatternsGrid_colName").SortOrder = ColumnSortOrder.Descending;
                Assert.Equal(1, control.GetCurrentPage());
                Assert.Equal("Code 23", ((PatternListItem)view.GetRow(0)).Name);

                view.ActiveFilterString = "StartsWith([Name], 'Code 1')";
                Assert.Equal(new[] { "Code 19", "Code 18", "Code 17" }, Enumerable.Range(0, 3).Select(i => ((PatternListItem)view.GetRow(i)).Name));
                Assert.Equal(10, view.RowCount);

                categories.FocusedRowHandle = categories.LocateByValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(control, "GridColCategory"), "Email");
                Assert.Equal(1, control.GetCurrentPage());
                view.ActiveFilterString = "";
                Assert.Equal(new[] { "Mail" }, Enumerable.Range(0, view.RowCount).Select(i => ((PatternListItem)view.GetRow(i)).Name));

                // A comparison of two columns is no filter the list can query: it shows every row.
                view.ActiveFilterString = "[Name] = [Alias]";
                Assert.Equal(1, view.RowCount);
            }
        }

        /// <summary>The pattern list on a shown form, its categories read.</summary>
        private static PatternControl ShowList(Form form)
        {
            var control = new PatternControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            form.Show();
            control.FillCategories();
            return control;
        }

        private static void Focus(PatternControl control, string name)
        {
            var view = Field<GridView>(control, "PatternsGridView");
            view.FocusedRowHandle = view.LocateByValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(control, "PatternsGrid_colName"), name);
        }

        private static Regexp Stored(string name)
        {
            using (var service = ServiceFactory.CreateRegexpService())
                return service.GetRegexpByName(name);
        }

        [Fact]
        public void SimplePatternIsCreatedFromTheListIntoItsCategory()
        {
            NewStorage(Pattern("Zip", @"\d{5}", "Codes"));
            using (var form = new Form())
            {
                var control = ShowList(form);
                Run(() => ClickBarItem(control, "Simple pattern..."),
                    On<RegexpCreateDialog>(dialog =>
                    {
                        Type(dialog, "nameTextEdit", "Phone");
                        Type(dialog, "categoryTextEdit", "Codes");
                        Type(dialog, "expressionTextEdit", @"\d{3}-\d{4}");
                        Type(dialog, "exampleTextEdit", "555-1234");
                        Click(dialog, "OK");
                    }));

                var phone = Stored("Phone");
                Assert.Equal(@"\d{3}-\d{4}", phone.Expression);
                Assert.Equal("Codes", phone.CategoryName);
                Assert.NotEqual(Guid.Empty, phone.Id);
                var view = Field<GridView>(control, "PatternsGridView");
                Assert.Contains("Phone", Enumerable.Range(0, view.RowCount).Select(i => ((PatternListItem)view.GetRow(i)).Name));
            }
        }

        [Fact]
        public void CompoundPatternIsBuiltInTheDesignerFromTwoOthers()
        {
            NewStorage(Pattern("Letters", "[A-Z]+"), Pattern("Digits", @"\d+"));
            using (var form = new Form())
            {
                var control = ShowList(form);
                Run(() => ClickBarItem(control, "Compound pattern..."),
                    On<PatternDesinger>(designer =>
                    {
                        var library = Field<ListBoxControl>(designer, "libraryListBox");
                        library.SelectedItem = library.Items.Cast<Regexp>().Single(r => r.Name == "Letters");
                        Click(designer, "Add part");
                        library.SelectedItem = library.Items.Cast<Regexp>().Single(r => r.Name == "Digits");
                        Click(designer, "Add part");
                        Type(designer, "nameTextEdit", "Plate");
                        Click(designer, "OK");
                    }));
            }

            var plate = Stored("Plate");
            Assert.Matches("^" + plate.Expression + "$", "AB123");
            Assert.DoesNotMatch("^" + plate.Expression + "$", "123AB");
            using (var service = ServiceFactory.CreateRegexpService())
            {
                Assert.True(service.IsRegexpHasChilds(plate.Id));
                Assert.Equal(new[] { "Letters", "Digits" }, service.GetRegexpRelations(plate.Id).Select(r => r.RegularExpression.Name));
                Assert.Equal(plate.Expression, service.GetRegexpTreeForParentRegexp(plate.Id).Root.BaseExpression);
            }
        }

        [Fact]
        public void PatternIsEditedFromTheList()
        {
            NewStorage(Pattern("Zip", @"\d{5}", "Codes"));
            using (var form = new Form())
            {
                var control = ShowList(form);
                Focus(control, "Zip");
                Run(() => ClickBarItem(control, "Edit..."),
                    On<RegexpCreateDialog>(dialog =>
                    {
                        Assert.Equal(@"\d{5}", Field<Control>(dialog, "expressionTextEdit").Text);
                        Type(dialog, "expressionTextEdit", @"\d{5}(-\d{4})?");
                        Click(dialog, "OK");
                    }));
            }

            Assert.Equal(@"\d{5}(-\d{4})?", Stored("Zip").Expression);
        }

        [Fact]
        public void PatternMadeSystemUnderANameAnotherPatternHasIsRenamedThroughTheExistsDialog()
        {
            var project = Guid.NewGuid();
            NewStorage(Pattern("Zip", @"\d{5}", "Codes", project), Pattern("Zip", @"\d{4}", "Other", project));
            using (var form = new Form())
            {
                var control = ShowList(form);
                var categories = Field<GridView>(control, "GridViewCategory");
                categories.FocusedRowHandle = categories.LocateByValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(control, "GridColCategory"), "Codes");
                Focus(control, "Zip");
                Run(() => ClickBarItem(control, "Make system"),
                    On<PatternExistsDialog>(dialog =>
                    {
                        // The message is a hidden string: its key is shown, not a text.
                        Assert.Equal("-1177700144", Field<Control>(dialog, "messageLabel").Text);
                        Type(dialog, "newNameTextBox", "Zip code");
                        Click(dialog, "Rename");
                    }));
            }

            var renamed = Stored("Zip code");
            Assert.Equal(@"\d{5}", renamed.Expression);
            Assert.Null(renamed.ProjectId);
            Assert.Equal(project, Stored("Zip").ProjectId);
        }

        [Fact]
        public void PatternIsRemovedAfterConfirmingButAPredefinedOneIsRefused()
        {
            var builtIn = Pattern("Built in", "x+");
            builtIn.IsPredefined = true;
            NewStorage(Pattern("Zip", @"\d{5}"), builtIn);
            using (var form = new Form())
            {
                var control = ShowList(form);
                Focus(control, "Zip");
                Run(() => ClickBarItem(control, "Remove"), Answer("Yes"));
                Assert.Null(Stored("Zip"));

                Focus(control, "Built in");
                Run(() => ClickBarItem(control, "Remove"), Answer("Yes"), Answer("OK"));
                Assert.NotNull(Stored("Built in"));
            }
        }

        [Fact]
        public void PatternsAreGeneratedFromSampleValues()
        {
            NewStorage(Pattern("|Whitespace|", @"[\s]", "Строка символов"));
            Dictionary<Guid, global::PatternBuilder.Core.Trees.RegexpTree> trees;
            using (var service = ServiceFactory.CreateRegexpService())
                trees = service.GetRegexpTrees();
            var generator = new RegexpGenerationHelper(trees, new GenerateSettings());

            var generated = generator.GetGeneratedPatterns(new List<string> { "Main Street", "Oak Road" }, true);

            Assert.Equal(2, generated.Count);
            Assert.Contains(generated.Keys, expression => Regex.IsMatch("Main Street", "^" + expression + "$"));
            Assert.Contains(generated.Keys, expression => Regex.IsMatch("Oak Road", "^" + expression + "$"));
            Assert.All(generated.Values, item => Assert.Equal(global::PatternBuilder.Common.UserMessateDictionary.RegexpCategory, item.CategoryName));

            // A delimiter found with the spaces around it, as " - " in "ab - cd".
            NewStorage(Pattern("Dash", @"\s*-\s*", "Delimeters"));
            using (var service = ServiceFactory.CreateRegexpService())
                trees = service.GetRegexpTrees();
            Assert.Single(new RegexpGenerationHelper(trees, new GenerateSettings()).GetGeneratedPatterns(new List<string> { "ab - cd" }, true));

            // The system count counts the values that a system pattern matches, not a pattern used for matching.
            var word = Pattern("Word", "[a-z]+");
            word.ProjectId = null;
            word.UseForMatch = false;
            NewStorage(Pattern("Digits", @"\d+"), word);
            using (var service = ServiceFactory.CreateRegexpService())
                trees = service.GetRegexpTrees();
            var samples = new List<string> { "123", "456", "abc" };
            var counter = new RegexpGenerationHelper(trees, new GenerateSettings());
            Assert.Equal(2, counter.GetCountMatchedExpressionForCurrentPattern(samples));
            Assert.Equal(1, counter.GetCountMatchedExpressionForSystemPattern(samples));
            // The option that adds the value itself has a name of its own.
            Assert.Equal("Add the initial string", global::PatternBuilder.Utils.EnumDescriptor.GetDescription(global::PatternBuilder.Core.Extensions.GenerationOptions.AddInitialStr));
        }

        [Fact]
        public void AWordsContextIsTakenAroundItsOccurrenceAtTheGivenPosition()
        {
            var element = new global::PatternBuilder.Dictionaries.Entity.EditNumericExpressionElement(new global::PatternBuilder.Dictionaries.Entity.ElementOfDictionary { Word = "kg" });

            element.UpdateWordContext(3, 3, new global::PatternBuilder.Core.Entities.Data.RawData { Data = "1 kg or 20 kg net" }, 11);

            Assert.Equal("20 ", element.BeforeText);
            Assert.Equal(" ne", element.AfterText);
        }

        [Fact]
        public void ValueIsConvertedBetweenTwoUnits()
        {
            var result = UnitConverter.Convert("12 in", new UnitConversion("inch" + ConverterUtility.ConversionSeparatorChars + "centimeter"));

            Assert.Equal("centimeter", result.Descriptior.UnitName);
            Assert.Equal(30.48, result.Value, 6);
            Assert.Equal(2.5, UnitConverter.Convert("2,5", new UnitConversion("kilogram", "gram")).Value / 1000, 6);
        }

        [Fact]
        public void EditPatternPicksAPatternAndGivesBackItsExpressionAndName()
        {
            NewStorage(Pattern("Zip", @"\d{5}", "Codes"), Pattern("Phone", @"\d{3}-\d{4}", "Codes"));
            List<Regexp> regexps = null;
            string expression = null, name = null;
            bool picked = false;

            Run(() => picked = PatternBuilderDialogHelper.EditPattern(@"\d{5}", out regexps, out expression, out name),
                On<PatternListDialog>(dialog =>
                {
                    Assert.Equal(new[] { Stored("Zip").Id }, dialog.PatternControl.SelectedPatternsId);
                    Click(dialog, "OK");
                }));

            Assert.True(picked);
            Assert.Equal(@"\d{5}", expression);
            Assert.Equal("Zip", name);
            Assert.Equal("Zip", regexps.Single().Name);
        }

        [Fact]
        public void PatternsSavedWithAProjectAreFoundAgainWhenItIsLoaded()
        {
            var letters = Pattern("Letters", "[A-Z]+");
            var digits = Pattern("Digits", @"\d+");
            var plate = Pattern("Plate", "[A-Z]+\\d+");
            var storage = NewStorage(letters, digits, plate);
            using (var service = ServiceFactory.CreateRegexpService())
                service.UpdateRegexpWithRelations(plate, new List<RegexpRelationItem> { Part(letters, 0), Part(digits, 1) });
            string projectFile;
            using (var project = new global::gardelio.Matching.Project.ProjectInfo(null, null, null) { ProjectName = "P" + Guid.NewGuid().ToString("N").Substring(0, 8) })
            {
                projectFile = project.FullProjectFileName;
                project.Save(projectFile);
            }

            NewStorage();
            using (var project = new global::gardelio.Matching.Project.ProjectInfo())
                Assert.True(project.Load(projectFile, false), project.LastError);

            using (var service = ServiceFactory.CreateRegexpService())
            {
                var loaded = service.GetRegexpByName("Plate");
                Assert.Equal(plate.Id, loaded.Id);
                Assert.Equal(new[] { "Letters", "Digits" }, service.GetRegexpRelations(loaded.Id).Select(r => r.RegularExpression.Name));
            }
        }

        [Fact]
        public void ANewProjectMadeAfterAProjectWithItsOwnPatternNeitherListsNorSavesIt()
        {
            NewStorage(Pattern("StateTwo", "^[A-Z]{2}$"));
            string first, firstData, newData = null;
            using (var project = new global::gardelio.Matching.Project.ProjectInfo(null, null, null) { ProjectName = "P" + Guid.NewGuid().ToString("N").Substring(0, 8) })
            {
                first = project.FullProjectFileName;
                firstData = project.DataPath;
                project.Save(first);
            }
            var name = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Regexp listed = null;
            MainForm main = null;

            // The project with the pattern opened, a new one made, then closed and saved.
            ProgramStartTests.RunTheProgram(
                On<MainForm>(form =>
                {
                    main = form;
                    ProgramStartTests.SelectProject(main, first);
                    ClickItem(main, "Open project");
                }),
                () => main != null && main.ProjectInfo?.FullProjectFileName == first && !main.IsBusy,
                On<MainForm>(form => ClickItem(form, "New project")),
                On<ProjectGUI.NewProjectForm>(form =>
                {
                    Type(form, "projectNameTextEdit", name);
                    Click(form, "OK");
                }),
                () => main.ProjectInfo?.ProjectName == name && !main.IsBusy,
                On<MainForm>(form =>
                {
                    listed = Stored("StateTwo");
                    newData = form.ProjectInfo.DataPath;
                    ClickItem(form, "Close project");
                }),
                Answer("Yes"),
                Answer("Yes"),
                () => main.ProjectInfo?.ProjectName == null);

            Assert.Null(listed);
            Assert.DoesNotContain(RegexpStorage.Load(newData).RegexpTable.Items, r => r.Name == "StateTwo");
            Assert.Contains(RegexpStorage.Load(firstData).RegexpTable.Items, r => r.Name == "StateTwo");
        }

        [Fact]
        public void APatternCreatedFromTheStandardizationTabLeavesTheProjectUnsavedThoughNoneIsPicked()
        {
            NewStorage();
            using (var project = DataProfileTabTests.NewProject())
            {
                DataProfileTabTests.Import(project, "people", StandardizationTabTests.PeopleCsv);
                using (var tab = StandardizationTabTests.Tab(project))
                {
                    StandardizationTabTests.Focus(tab, "City");
                    project.IsSaved = true;
                    Run(() => StandardizationTabTests.Handle(tab, "regExButtonEdit_OnButtonClick", new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(
                            new DevExpress.XtraEditors.Controls.EditorButton { Caption = "Edit..." })),
                        On<PatternListDialog>(dialog => ClickBarItem(dialog, "Simple pattern...")),
                        On<RegexpCreateDialog>(dialog =>
                        {
                            Type(dialog, "nameTextEdit", "StateTwo");
                            Type(dialog, "expressionTextEdit", "^[A-Z]{2}$");
                            Click(dialog, "OK");
                        }),
                        On<PatternListDialog>(dialog => Click(dialog, "Cancel")));
                }

                Assert.NotNull(Stored("StateTwo"));
                Assert.False(project.IsSaved);
            }
        }

        // ---- rules and error paths -------------------------------------------------------------

        [Fact]
        public void SimplePatternDialogStaysOpenForATakenNameABadExpressionOrAnExampleItMisses()
        {
            NewStorage(Pattern("Zip", @"\d{5}"));
            var errors = new List<string>();
            using (var dialog = new RegexpCreateDialog { ManualUserExpression = true, Regexp = new Regexp() })
            {
                Run(() => dialog.ShowDialog(),
                    On<RegexpCreateDialog>(d =>
                    {
                        Type(d, "nameTextEdit", "Zip");
                        Type(d, "expressionTextEdit", @"\d+");
                        Click(d, "OK");
                        errors.Add(Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(d, "<ErrorProvider>k__BackingField").GetError(Field<Control>(d, "nameTextEdit")));
                        Type(d, "nameTextEdit", "Number");
                        Type(d, "expressionTextEdit", @"\d+(");
                        Click(d, "OK");
                        errors.Add(Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(d, "<ErrorProvider>k__BackingField").GetError(Field<Control>(d, "expressionTextEdit")));
                        Type(d, "expressionTextEdit", @"^\d+$");
                        Type(d, "exampleTextEdit", "12a");
                        Click(d, "OK");
                        errors.Add(Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(d, "<ErrorProvider>k__BackingField").GetError(Field<Control>(d, "exampleTextEdit")));
                        Assert.True(d.Visible);
                        Click(d, "Cancel");
                    }));
                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
                Assert.Null(dialog.Regexp.Name);
            }

            Assert.Equal(new[] { "Another pattern is named 'Zip'.", "The expression is not a valid regular expression.", "The expression does not match the example." }, errors);
        }

        [Fact]
        public void ExistsDialogRefusesANewNameThatIsTakenToo()
        {
            NewStorage(Pattern("Zip", @"\d{5}"), Pattern("Zip code", @"\d{5}"));
            using (var dialog = new PatternExistsDialog("Zip", true))
            {
                Run(() => dialog.ShowDialog(),
                    On<PatternExistsDialog>(d =>
                    {
                        Type(d, "newNameTextBox", "Zip code");
                        Click(d, "Rename");
                        Assert.True(d.Visible);
                        Assert.Equal("-1177700332", Field<Control>(d, "messageLabel").Text);
                        Type(d, "newNameTextBox", "Postal code");
                        Click(d, "Rename");
                    }));
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("Postal code", dialog.NewName);
            }
        }

        [Fact]
        public void EditPatternCancelledGivesNothingAndKeepsTheExpression()
        {
            NewStorage(Pattern("Zip", @"\d{5}"));
            List<Regexp> regexps = null;
            string expression = null, name = "x";
            bool picked = true;

            Run(() => picked = PatternBuilderDialogHelper.EditPattern(@"\w+", out regexps, out expression, out name),
                On<PatternListDialog>(dialog => Click(dialog, "Cancel")));

            Assert.False(picked);
            Assert.Empty(regexps);
            Assert.Equal(@"\w+", expression);
            Assert.Null(name);
        }

        [Fact]
        public void EditPatternSetsAStorageWhenTheProgramHasNoneYet()
        {
            DataContext.ProjectSpecificRegexpStorage = null;
            List<Regexp> regexps = null;
            // Without a store there is nothing to delete.
            using (var service = ServiceFactory.CreateRegexpService())
                service.RemoveRegexp(Guid.NewGuid());

            Run(() => PatternBuilderDialogHelper.EditPattern(string.Empty, out regexps, out _, out _),
                On<PatternListDialog>(dialog => Click(dialog, "Cancel")));

            // The predefined patterns' file is named by a hidden string, so there is none to load.
            Assert.NotNull(DataContext.ProjectSpecificRegexpStorage);
            Assert.Empty(DataContext.ProjectSpecificRegexpStorage.RegexpTable.Items);
        }

        [Fact]
        public void ConverterRefusesUnknownUnitsUnreadableValuesAndUnitsOfAnotherKind()
        {
            Assert.Throws<ArgumentException>(() => new UnitConversion("furlong", "meter"));
            Assert.Throws<ArgumentException>(() => new UnitConversion("meter"));
            Assert.Throws<ConversionException>(() => UnitConverter.Convert("ten", new UnitConversion("meter", "foot")));
            var acrossKinds = Assert.Throws<ConversionException>(() => UnitConverter.Convert("1", new UnitConversion("meter", "gram")));
            Assert.Contains("There is no conversion from meter to gram.", acrossKinds.InnerException.Message);

            var fromMeter = UnitConverter.GetAllowedConversions(UnitConverter.Units["meter"]).Select(u => u.UnitName).ToList();
            Assert.Contains("foot", fromMeter);
            Assert.DoesNotContain("meter", fromMeter);
            Assert.DoesNotContain("gram", fromMeter);
            Assert.Equal(1, UnitConverter.Convert("3.28084 ft", new UnitConversion("foot", "meter")).Value, 4);
        }

        [Fact]
        public void PatternPageCountsEveryMatchWhileItHoldsOnlyItsRows()
        {
            NewStorage(Enumerable.Range(1, 7).Select(i => Pattern("P" + i, "p" + i, i % 2 == 0 ? "Even" : "Odd")).ToArray());
            var attributes = new global::PatternBuilder.Core.Utils.Attributes.ListAttributes();
            attributes.Paging.FirstRowNum = 2;
            attributes.Paging.RowCount = 2;
            attributes.SortExpression.Fields.Add(new global::PatternBuilder.Core.Utils.Attributes.Sorting.SortField("Name", ColumnSortOrder.Descending));

            using (var service = ServiceFactory.CreateRegexpService())
            {
                var odd = service.GetPatternsByCategory(attributes, false, "Odd");
                Assert.Equal(4, odd.TotalCount);
                Assert.Equal(new[] { "P3", "P1" }, odd.List.Select(p => p.Name));

                var all = service.GetPatternsByCategory(attributes, true, null);
                Assert.Equal(7, all.TotalCount);
                Assert.Equal(new[] { "P5", "P4" }, all.List.Select(p => p.Name));
                Assert.Contains(service.GetPatternCategories(), c => c.CategoryName == RegexpHelper.AllCategories && c.PatternsCount == 7);
            }
        }

        [Fact]
        public void PartOptionsShapeTheCompoundExpression()
        {
            var digit = Pattern("Digit", @"\d");
            var dash = Pattern("Dash", "-");
            var tail = Pattern("Tail digit", @"[0-9]");
            var code = Pattern("Code", string.Empty);
            var title = Pattern("Title", "(?:Mr|Ms)");
            var greeting = Pattern("Greeting", string.Empty);
            NewStorage(digit, dash, tail, code, title, greeting);
            using (var service = ServiceFactory.CreateRegexpService())
            {
                service.UpdateRegexpWithRelations(code, new List<RegexpRelationItem>
                {
                    Part(digit, 0, 0, new RegexProperties { Quantifier = RegexQuantifiers.ExactlyN, From = 3 }),
                    Part(dash, 1, 0, new RegexProperties { Quantifier = RegexQuantifiers.ZeroOrOne }),
                    Part(tail, 2, 0, new RegexProperties { Quantifier = RegexQuantifiers.OneOrMore, AddName = true, GroupName = "tail" })
                });

                string expression = service.GetRegexpTreeForParentRegexp(code.Id).Root.BaseExpression;
                Assert.Matches("^" + expression + "$", "123-45");
                Assert.Matches("^" + expression + "$", "12345");
                Assert.DoesNotMatch("^" + expression + "$", "12-345");
                Assert.Equal("45", Regex.Match("123-45", expression).Groups["tail"].Value);

                service.UpdateRegexpWithRelations(greeting, new List<RegexpRelationItem> { Part(title, 0), Part(dash, 1) });
                Assert.Matches("^" + service.GetRegexpTreeForParentRegexp(greeting.Id).Root.BaseExpression + "$", "Ms-");
            }
        }

        [Fact]
        public void DesignerTestsItsExpressionAgainstASampleAndTakesAGeneratedOne()
        {
            NewStorage(Pattern("|Whitespace|", @"[\s]", "Строка символов"));
            using (var designer = new PatternDesinger(false))
            {
                Run(() => designer.ShowDialog(),
                    On<PatternDesinger>(d =>
                    {
                        d.Mode = ModePatternControlType.Generate;
                        Type(d, "samplesMemoEdit", "Red Apple");
                        Click(d, "Generate");
                        var generated = Field<ListBoxControl>(d, "generatedListBox");
                        Assert.Equal(1, generated.Items.Count);
                        generated.SelectedIndex = 0;
                        Click(d, "Use");
                        Assert.Equal(ModePatternControlType.Test, d.Mode);
                        Type(d, "sampleTextEdit", "Red Apple");
                        Click(d, "Test");
                        Assert.Equal("The whole sample matches.", Field<Control>(d, "testResultLabel").Text);
                        Type(d, "sampleTextEdit", "Green Pear");
                        Click(d, "Test");
                        Assert.Equal("No match.", Field<Control>(d, "testResultLabel").Text);
                        Type(d, "nameTextEdit", "Fruit");
                        Click(d, "OK");
                    }));
            }

            Assert.Matches("^" + Stored("Fruit").Expression + "$", "Red Apple");
        }

        [Fact]
        public void ConversionControlOffersOnlyTheUnitsTheChosenOneConvertsTo()
        {
            using (var form = new Form())
            using (var control = new global::PatternBuilder.Output.ConversionControl())
            {
                form.Controls.Add(control);
                form.Show();
                control.BindFromSource();
                Assert.Null(control.From);
                Assert.False(Field<ComboBoxEdit>(control, "ToComboBox").Enabled);
                Assert.True(control.ValidateUserInput());

                control.From = "kilogram";
                var targets = Field<ComboBoxEdit>(control, "ToComboBox").Properties.Items.Cast<object>().Select(i => i.ToString()).ToList();
                Assert.Equal(new[] { UnitConverter.NoUnitLbl, "gram", "ounce", "pound" }, targets);
                Assert.False(control.ValidateUserInput());

                control.To = "pound";
                Assert.True(control.ValidateUserInput());
                control.From = "gram";
                Assert.Equal("pound", control.To);
                control.From = "meter";
                Assert.Null(control.To);
            }
        }

        [Fact]
        public void ARefusedNewPatternKeepsTheDialogOpenWithItsMessageUntilItsNameIsFree()
        {
            NewStorage(Pattern("Zip", @"\d{5}", "Codes"));
            var messages = new List<string>();
            Func<RegexpCreateDialog, string> nameError = dialog =>
                Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(dialog, "<ErrorProvider>k__BackingField").GetError(Field<Control>(dialog, "nameTextEdit"));
            using (var form = new Form())
            {
                var control = ShowList(form);
                Run(() => ClickBarItem(control, "Simple pattern..."),
                    On<RegexpCreateDialog>(dialog =>
                    {
                        Type(dialog, "expressionTextEdit", @"\d{4}");
                        Click(dialog, "OK");
                    }),
                    On<RegexpCreateDialog>(dialog =>
                    {
                        messages.Add(nameError(dialog));
                        Type(dialog, "nameTextEdit", "Zip");
                        Click(dialog, "OK");
                    }),
                    On<RegexpCreateDialog>(dialog =>
                    {
                        messages.Add(nameError(dialog));
                        Type(dialog, "nameTextEdit", "Zip4");
                        Click(dialog, "OK");
                    }));
            }

            Assert.Equal(new[] { "Enter a name for the pattern.", "Another pattern is named 'Zip'." }, messages);
            Assert.Equal(@"\d{4}", Stored("Zip4").Expression);
        }
    }
}
