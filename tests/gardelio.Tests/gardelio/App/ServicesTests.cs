using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.App;
using gardelio.Data;
using gardelio.Extensions;
using gardelio.FileHelper;
using gardelio.Globalization;
using gardelio.GlobalizationGUI;
using gardelio.IO;
using gardelio.XtraGridHelper;
using Xunit;
using Settings = global::gardelio.Matching.ApplicationSettings;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.App
{
    /// <summary>The settings are static and shared with the data tests, so these run in their collection.</summary>
    [Collection("Data")]
    public class ServicesTests
    {
        private static readonly char Separator = Path.DirectorySeparatorChar;

        /// <summary>Forgets every saved setting, so the next test starts from the defaults.</summary>
        private static void ResetSettings()
        {
            File.Delete(Settings.FileName);
            Settings.Load();
        }

        [Fact]
        public void SettingsSavedAreLoadedBackAndUnsavedOnesKeepTheirDefaults()
        {
            try
            {
                Settings.Email = "someone@example.com";
                Settings.CheckForUpdates = false;
                Settings.MinFreeSpaceOnTempDriveInPercents = 2.5;
                Settings.Save();
                Settings.Email = "other@example.com";
                Settings.CheckForUpdates = true;

                Settings.Load();

                Assert.Equal("someone@example.com", Settings.Email);
                Assert.False(Settings.CheckForUpdates);
                Assert.Equal(2.5, Settings.MinFreeSpaceOnTempDriveInPercents);
                Assert.Equal(Path.Combine(Paths.Root, "Data") + Separator, Settings.DataPath);
            }
            finally
            {
                ResetSettings();
            }
        }

        [Fact]
        public void ProjectsFollowProjectsPathAndReportOnlyARealChange()
        {
            var dir = TempDir();
            var changes = 0;
            EventHandler count = (sender, e) => changes++;
            Paths.ProjectPathChanged += count;
            try
            {
                Assert.Equal(Path.Combine(Paths.Root, "Projects") + Separator, Paths.Projects);

                Settings.ProjectsPath = dir;
                Settings.ProjectsPath = dir + Separator;

                Assert.Equal(dir + Separator, Paths.Projects);
                Assert.Equal(1, changes);

                Settings.Save();
                ResetSettings();
                Assert.Equal(2, changes);
            }
            finally
            {
                Paths.ProjectPathChanged -= count;
                ResetSettings();
            }
        }

        [Fact]
        public void AppFoldersAreCreatedUnderTheRootAndEndWithASeparator()
        {
            Paths.CreateAppDirsIfNotExist();

            foreach (var folder in new[] { Paths.Projects, Paths.DataPath, Paths.Backup, Paths.Temp, Paths.TempDb, Paths.ErrorLog, Paths.Logs,
                         Paths.CommonDataPath, Paths.Dictionaries, Paths.Internal, Paths.Syntax, Paths.ProperCaseStorage, Paths.Predictions,
                         Paths.EmailCleaner, Paths.ExcelScripts, Paths.MySqlScripts, Paths.SqlServerScripts, Paths.Export, Paths.LastVisitedPaths,
                         Paths.Regex, Paths.SavedReports, Paths.ScheduledTasks })
            {
                Assert.StartsWith(Paths.Root, folder);
                Assert.EndsWith(Separator.ToString(), folder);
                Assert.True(Directory.Exists(folder), folder);
            }
        }

        [Fact]
        public void LastVisitedPathIsRememberedPerKindAndSourceType()
        {
            var csvFolder = TempDir();
            var excelFolder = TempDir();
            var projectsFolder = TempDir();

            Assert.Equal(Paths.Projects, PathsHelper.GetLastVisitedPath(VisitedPathKind.Projects));

            PathsHelper.SetLastVisitedPath(csvFolder, VisitedPathKind.Open, SourceDb.CSV);
            PathsHelper.SetLastVisitedPath(excelFolder, VisitedPathKind.Open, SourceDb.XLSX);
            PathsHelper.SetLastVisitedPath(projectsFolder, VisitedPathKind.Projects);

            Assert.Equal(csvFolder, PathsHelper.GetLastVisitedPath(VisitedPathKind.Open, SourceDb.TextDelimited));
            Assert.Equal(excelFolder, PathsHelper.GetLastVisitedPath(VisitedPathKind.Open, SourceDb.XLSX));
            Assert.Equal(projectsFolder, PathsHelper.GetLastVisitedPath(VisitedPathKind.Projects));
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), PathsHelper.GetLastVisitedPath(VisitedPathKind.Save, SourceDb.DBF));

            // A remembered folder that is gone gives the default again.
            Directory.Delete(projectsFolder);
            Assert.Equal(Paths.Projects, PathsHelper.GetLastVisitedPath(VisitedPathKind.Projects));
        }

        [Fact]
        public void UnsafeTempDataFoldersGetAFolderOfTheirOwn()
        {
            var own = TempDir();
            var systemTemp = IOHelper.NormalizePath(Path.GetTempPath());
            var root = Path.GetPathRoot(own);

            Assert.Equal(own + Separator, Settings.GetSafeTempDataPath(own));
            Assert.Equal(own + Separator, Settings.GetSafeTempDataPath(own + Separator));
            Assert.Equal(Path.Combine(systemTemp, "VelviNexTemp") + Separator, Settings.GetSafeTempDataPath(Path.GetTempPath()));
            Assert.Equal(Path.Combine(root, "VelviNexTemp") + Separator, Settings.GetSafeTempDataPath(root));
            Assert.Equal(Path.Combine(IOHelper.NormalizePath(Settings.DataPath), "VelviNexTemp") + Separator, Settings.GetSafeTempDataPath(Settings.DataPath));
            Assert.Equal(Settings.TempDataPath, Settings.GetSafeTempDataPath(""));
            Assert.Equal(Settings.TempDataPath, Settings.GetSafeTempDataPath(Settings.TempDataPath));
        }

        [Fact]
        public void AMoveThatFailsIsRolledBack()
        {
            var oldDir = TempDir();
            var newDir = TempDir();
            File.WriteAllText(Path.Combine(oldDir, "a.data"), "a");
            Directory.CreateDirectory(Path.Combine(oldDir, "p"));
            File.WriteAllText(Path.Combine(oldDir, "p", "b.data"), "b");
            File.WriteAllText(Path.Combine(oldDir, "p", "config.xml"), "old");
            Directory.CreateDirectory(Path.Combine(newDir, "p"));
            File.WriteAllText(Path.Combine(newDir, "p", "config.xml"), "there already");

            var moved = IOHelper.MoveAllFilesOrRollback(oldDir, newDir, new[] { "*.data", "config.xml" }, out var problem, out var warning);

            Assert.False(moved);
            Assert.Contains("config.xml", problem);
            Assert.Equal(string.Empty, warning);
            Assert.Equal("b", File.ReadAllText(Path.Combine(oldDir, "p", "b.data")));
            Assert.True(File.Exists(Path.Combine(oldDir, "a.data")));
            Assert.Equal("old", File.ReadAllText(Path.Combine(oldDir, "p", "config.xml")));
            Assert.Equal(new[] { Path.Combine(newDir, "p", "config.xml") }, Directory.GetFiles(newDir, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void AMoveTakesOnlyMatchingFilesAndClearsTheFoldersItEmptied()
        {
            var oldDir = TempDir();
            var newDir = Path.Combine(TempDir(), "new");
            File.WriteAllText(Path.Combine(oldDir, "p.dmeproj"), "p");
            File.WriteAllText(Path.Combine(oldDir, "notes.txt"), "stays");
            Directory.CreateDirectory(Path.Combine(oldDir, "emptied"));
            File.WriteAllText(Path.Combine(oldDir, "emptied", "e.dmeproj"), "e");
            Directory.CreateDirectory(Path.Combine(oldDir, "kept"));
            File.WriteAllText(Path.Combine(oldDir, "kept", "k.dmeproj"), "k");
            File.WriteAllText(Path.Combine(oldDir, "kept", "other.txt"), "stays");

            var moved = IOHelper.MoveAllFilesOrRollback(oldDir, newDir, new[] { "*.dmeproj" }, out var problem, out var warning);

            Assert.True(moved, problem);
            Assert.Equal("e", File.ReadAllText(Path.Combine(newDir, "emptied", "e.dmeproj")));
            Assert.True(File.Exists(Path.Combine(newDir, "p.dmeproj")));
            Assert.True(File.Exists(Path.Combine(newDir, "kept", "k.dmeproj")));
            Assert.Equal(new[] { "kept", "notes.txt" }, Directory.GetFileSystemEntries(oldDir).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Contains(Path.Combine(oldDir, "kept"), warning);
        }

        [Fact]
        public void RemovingAllFilesKeepsOnlyTheEmptyFolder()
        {
            var dir = TempDir();
            File.WriteAllText(Path.Combine(dir, "a.data"), "a");
            Directory.CreateDirectory(Path.Combine(dir, "sub", "deeper"));
            File.WriteAllText(Path.Combine(dir, "sub", "deeper", "b.data"), "b");

            IOHelper.RemoveAllFiles(dir);
            IOHelper.RemoveAllFiles(Path.Combine(dir, "missing"));

            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void FoldersAndFilesAreAccessibleOnlyWhereTheyCanBeWritten()
        {
            var dir = TempDir();

            Assert.True(IOHelper.FolderAccessible(dir));
            Assert.False(IOHelper.FolderAccessible(Path.Combine(dir, "missing")));
            Assert.False(IOHelper.FolderAccessible(""));
            // The probe file is gone again.
            Assert.Empty(Directory.GetFiles(dir));
            Assert.True(IOHelper.CheckIfAccessIsAllowed(Path.Combine(dir, "out.csv")));
            Assert.False(IOHelper.CheckIfAccessIsAllowed(Path.Combine(dir, "missing", "out.csv")));
            Assert.False(IOHelper.CheckIfAccessIsAllowed(""));
            Assert.True(IOHelper.CreateDirectoryIfNotExist(Path.Combine(dir, "a", "b")));
            File.WriteAllText(Path.Combine(dir, "file"), "");
            Assert.False(IOHelper.CreateDirectoryIfNotExist(Path.Combine(dir, "file", "c")));
        }

        [Fact]
        public void PathsCompareByTheFolderTheyName()
        {
            var dir = TempDir();

            Assert.True(dir.PathsAreEqual(dir + Separator));
            Assert.True(Path.Combine(dir, "x", "..").PathsAreEqual(dir));
            Assert.False(dir.PathsAreEqual(Path.Combine(dir, "x")));
            Assert.False(dir.PathsAreEqual(""));
            Assert.True("".PathsAreEqual(null));
            Assert.Equal(Path.Combine(dir, "out_pairs.csv"), IOHelper.AddSuffixToFileName(Path.Combine(dir, "out.csv"), "_pairs"));
        }

        [Fact]
        public void AProjectIsInUseWhileAFileOfItsDataFolderIsOpen()
        {
            var dataPath = TempDir();
            try
            {
                Settings.DataPath = dataPath;
                var folder = ProjectFileHelper.GetProjectSupplyDirectory(Path.Combine(Paths.Projects, "Acme.dmeproj"));
                Assert.Equal(Path.Combine(dataPath, "Acme"), folder.FullName);
                Assert.False(folder.IsInUse());

                Directory.CreateDirectory(Path.Combine(folder.FullName, "sub"));
                var table = Path.Combine(folder.FullName, "sub", "t.data");
                using (new FileStream(table, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                    Assert.True(folder.IsInUse());
                Assert.False(folder.IsInUse());
            }
            finally
            {
                ResetSettings();
            }
        }

        [Fact]
        public void NeutralAndShownValuesConvertBothWays()
        {
            var operations = Localizer.ResultsOverwritter.Operations;
            var shown = Localizer.GetLocalValue("Most Popular", operations);

            Assert.Equal("Most Popular", Localizer.GetNeutralValue(shown, operations));
            Assert.Equal("Unknown", Localizer.GetLocalValue("Unknown", operations));
            Assert.Equal("Unknown", Localizer.GetNeutralValue("Unknown", operations));
        }

        [Fact]
        public void GridCaptionsComeFromTheDictionaryByFieldName()
        {
            var view = new GridView();
            view.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = "Name", VisibleIndex = 0 },
                new GridColumn { FieldName = "Alias", VisibleIndex = 1 },
                new GridColumn { FieldName = "Other", VisibleIndex = 2 }
            });
            view.Columns["Other"].Caption = "Kept";

            LocalizerGui.LocalizeGridViewCaptions(view, new Dictionary<string, string> { { "Name", "Field" } });
            LocalizerGui.LocalizeGridViewColumn(view, 1, new Dictionary<string, string> { { "Alias", "New name" }, { "Other", "Not this one" } });

            Assert.Equal(new[] { "Field", "New name", "Kept" }, view.Columns.Select(c => c.Caption));
        }

        [Fact]
        public void TheRowCountGoesUnderTheFirstShownColumnAndAHiddenOneStaysHidden()
        {
            var view = new GridView();
            view.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = "Id", VisibleIndex = -1 },
                new GridColumn { FieldName = "Name", VisibleIndex = 0 },
                new GridColumn { FieldName = "City", VisibleIndex = 1 }
            });

            MiscRoutines.DisplayRowsCountInFooter(view);

            Assert.False(view.Columns["Id"].Visible);
            Assert.Equal(DevExpress.Data.SummaryItemType.Count, view.Columns["Name"].SummaryItem.SummaryType);
        }
    }
}
