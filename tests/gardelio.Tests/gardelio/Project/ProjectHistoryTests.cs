using System;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Matching.Project;
using gardelio.ProjectGUI;
using gardelio.Tests.gardelio.App;
using VelviNex.Api.Backups;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.Project
{
    /// <summary>The project history window of the Start tab.</summary>
    [Collection("Data")]
    public class ProjectHistoryTests
    {
        [Fact]
        public void ProjectHistoryListsTheSelectedProjectsBackupAndRestoresIt()
        {
            var name = "H" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string file;
            using (var project = new ProjectInfo(null, null, null) { ProjectName = name, Description = "as saved" })
            {
                file = project.FullProjectFileName;
                project.Save(file);
                BackupManager.Current.AssignProject(project);
                project.Description = "changed, not saved";
                BackupManager.Current.SaveBackup(project, "Transformation");
            }
            var backup = BackupManager.Current.BackupItems.Where(i => i.FileName == file).OrderByDescending(i => i.TimeStamp).First();
            MainForm main = null;
            // Until a backup is focused, the dialog offers none to restore.
            using (var unfocused = new RestoreProjectFromBackupDialog())
                Assert.True(unfocused.SelectedItem == BackupItem.Empty);

            ProgramStartTests.RunTheProgram(
                On<MainForm>(form =>
                {
                    main = form;
                    ProgramStartTests.SelectProject(form, file);
                    ClickItem(form, "Project history");
                }),
                On<RestoreProjectFromBackupDialog>(dialog =>
                {
                    Assert.Equal("Project history", dialog.Text);
                    var view = Field<GridView>(Field<RestoreProjectFromBackupControl>(dialog, "RestoreProjectControl"), "BackupListGridView");
                    Assert.Contains(Enumerable.Range(0, view.RowCount), row => (view.GetRow(row) as BackupItem)?.Id == backup.Id);
                    Assert.Equal(backup.Id, dialog.SelectedItem.Id);
                    Click(dialog, "Restore");
                }),
                () => main.ProjectInfo?.Description == "changed, not saved");
        }
    }
}
