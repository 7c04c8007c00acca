using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using gardelio.AddressVerification;
using gardelio.Data;
using gardelio.Matching.Project;
using VelviNex.Api.Backups;
using Xunit;

namespace gardelio.Tests.gardelio.Project
{
    [Collection("Data")]
    public class ProjectTests
    {
        private static string NewName() => "P" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Imports a CSV into a project the way the import helpers do: copied into the uncomplete folder, moved into the data folder.</summary>
        private static DataSourceInfo Import(ProjectInfo project, string name, string csv)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllText(file, csv);
            var reader = new Text(file);
            var configuration = reader.GetConfiguration();
            configuration.TableName = name;
            reader.SetConfiguration(configuration);
            reader.ReadTable(configuration, true);
            Directory.CreateDirectory(project.DataPath);
            var table = new ReaderToVariableTableConvertor().Copy(reader, project.UncompleteDataPath, name, out var error,
                CancellationToken.None, null, int.MaxValue, null, OperationModes.MOVING, null);
            Assert.Equal(string.Empty, error);
            Assert.True(table.Move(project.DataPath));
            return new DataSourceInfo(reader, table, project.AddressVerificationSettings) { ImportedSuccessfully = true };
        }

        private static ProjectInfo NewProjectWithSources(string name)
        {
            var project = new ProjectInfo(null, null, null) { ProjectName = name, Description = "customers and orders" };
            project.AddDataSource(Import(project, "customers", "id,name\n1,Ann\n2,Bob\n"));
            project.AddDataSource(Import(project, "orders", "id,total\n7,12.5\n"));
            project[1].Alias = "Orders 2026";
            project.FinalExportSettings.DataSetsToInclude = new[] { true, false };
            return project;
        }

        [Fact]
        public void CreatedProjectWithImportedSourcesSavesAndOpensAgain()
        {
            string file;
            using (var project = NewProjectWithSources(NewName()))
            {
                var added = 0;
                project.DataSourceAdded += (s, e) => added++;
                project.AddDataSource(Import(project, "extra", "x\n1\n"));
                Assert.Equal(1, added);
                Assert.False(project.IsSaved);

                file = project.FullProjectFileName;
                project.Save(file);
                Assert.True(project.IsSaved);
            }

            using (var opened = new ProjectInfo())
            {
                Assert.True(opened.Load(file, false), opened.LastError);
                Assert.Equal(new[] { "customers", "orders", "extra" }, opened.Select(s => s.Name));
                Assert.Equal("Orders 2026", opened[1].Alias);
                Assert.Equal("customers and orders", opened.Description);
                Assert.Equal("Bob", opened[0].InputTable.GetData(1, 1));
                Assert.Equal(nameof(SourceDb.CSV), opened[0].Reader.TypeIdentification);
                Assert.Equal(new[] { true, false }, opened.FinalExportSettings.DataSetsToInclude);
                Assert.True(opened.IsSaved);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ProjectCopiedToAnotherNameOpensFromItsOwnDataFolder(bool rename)
        {
            var oldName = NewName();
            var newName = NewName();
            using (var project = NewProjectWithSources(oldName))
            {
                project.Save(project.FullProjectFileName);
                var oldDataPath = project.DataPath;
                project.ProjectName = newName;
                project.FullProjectFileName = project.GetFullProjectFileName(newName);
                project.MoveOrCopyTo(oldDataPath, project.DataPath, rename, null, null);
                project.Save(project.FullProjectFileName);

                Assert.Equal(rename, !Directory.EnumerateFiles(oldDataPath).Any());
            }

            using (var copy = new ProjectInfo())
            {
                Assert.True(copy.Load(copy.GetFullProjectFileName(newName), false), copy.LastError);
                Assert.All(copy, s => Assert.StartsWith(copy.DataPath, s.InputTable.FilesPath));
                Assert.Equal("Ann", copy[0].InputTable.GetData(0, 1));
            }
        }

        [Fact]
        public void CancelledCopyStopsWithTheSourceIntact()
        {
            using (var project = NewProjectWithSources(NewName()))
            {
                var oldDataPath = project.DataPath;
                DataEvents.CreateNewCancelationToken();
                DataEvents.TokenSource.Cancel();
                try
                {
                    Assert.Throws<OperationCanceledException>(() => project.MoveOrCopyTo(oldDataPath, oldDataPath + "-copy", true, null, null));
                }
                finally
                {
                    DataEvents.CreateNewCancelationToken();
                }
                Assert.Equal(2, project[0].InputTable.RecordCount);
            }
        }

        [Fact]
        public void UnsavedWorkIsRestoredFromTheAutomaticBackupAfterACrash()
        {
            string file;
            using (var project = NewProjectWithSources(NewName()))
            {
                file = project.FullProjectFileName;
                project.Save(file);
                BackupManager.Current.AssignProject(project);
                project[0].Alias = "changed, not saved";
                BackupManager.Current.SaveBackup(project, "Transformation");
            }
            // The program ends here without closing the project; the next run starts a new manager.
            typeof(BackupManager).GetField("_current", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

            Assert.Equal(RecoverReason.ApplicationWasNotClosedCorrectly, BackupManager.Current.NeedToRestoreBackup(file, out var item));
            Assert.Equal("Transformation", item.StageName);

            // Opening from the backup keeps the project file beside it and puts the backup in its place.
            File.Copy(file, Path.ChangeExtension(file, "backup"), true);
            File.Copy(Path.Combine(global::gardelio.App.Paths.Backup, item.Id + ".dmeproj"), file, true);
            using (var restored = new ProjectInfo())
            {
                Assert.True(restored.Load(file, false), restored.LastError);
                Assert.Equal("changed, not saved", restored[0].Alias);
            }

            // Closed without saving, the restored project gives its file back.
            ProjectInfo.RestoreFromBackup(file);
            using (var original = new ProjectInfo())
            {
                Assert.True(original.Load(file, false));
                Assert.Null(original[0].Alias);
            }
        }

        [Fact]
        public void MissingOrDamagedProjectFileAndMissingTableAreReported()
        {
            var project = new ProjectInfo();
            Assert.False(project.Load(Path.Combine(Path.GetTempPath(), "none.dmeproj"), false));
            Assert.Contains("none.dmeproj", project.LastError);

            var damaged = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dmeproj");
            File.WriteAllText(damaged, "<Project><Description>");
            Assert.False(new ProjectInfo().Load(damaged, false));
            Assert.Throws<System.Xml.XmlException>(() => new ProjectInfo().GetDatasourceRederConfigurations(damaged));
        }

        [Fact]
        public void SaveToAFolderThatCannotBeWrittenLeavesTheProjectUnsaved()
        {
            using (var project = NewProjectWithSources(NewName()))
            {
                var blocker = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                File.WriteAllText(blocker, "a file where a folder should be");
                project.Save(Path.Combine(blocker, "p.dmeproj"));
                Assert.False(project.IsSaved);
                Assert.False(string.IsNullOrEmpty(project.LastError));
            }
        }

        [Fact]
        public void SourceFilesMissingAndNotImportedMustBeDefinedAgain()
        {
            string file;
            string csv;
            using (var project = NewProjectWithSources(NewName()))
            {
                file = project.FullProjectFileName;
                project.Save(file);
                csv = project[1].Reader.FileName;
                project[1].InputTable.ToDeleteFilesAfterClosing = true;
            }
            var broken = new ProjectInfo();
            Assert.False(broken.Load(file, false));
            Assert.Contains("orders", broken.LastError);
            var inputs = broken.GetDatasourceRederConfigurations(file);
            Assert.True(inputs[0].Imported);
            Assert.False(inputs[1].Imported);
            Assert.True(inputs.AllInputFilesOrImportedOrExist());
            File.Delete(csv);
            inputs = new ProjectInfo().GetDatasourceRederConfigurations(file);
            Assert.True(inputs[1].Critical);
            Assert.False(inputs.AllInputFilesOrImportedOrExist());
        }
    }
}
