using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.ProjectGUI;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.Project
{
    [Collection("Data")]
    public class NewProjectFormTests
    {
        [Fact]
        public void NewProjectDialogTakesOnlyAValidNameAndGivesItsFileInTheProjectsFolder()
        {
            var name = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var refused = false;
            DialogResult result = DialogResult.None;
            string chosen = null, file = null;
            // As the main window's "New project" opens it.
            Run(() =>
                {
                    using (var form = new NewProjectForm())
                    {
                        result = form.ShowDialog();
                        chosen = form.ProjectName + ": " + form.ProjectDescription;
                        file = form.FullProjectName;
                    }
                },
                On<NewProjectForm>(form =>
                {
                    Field<TextEdit>(form, "projectNameTextEdit").Text = "bad/name";
                    Click(form, "OK");
                    refused = form.Visible;
                    Field<TextEdit>(form, "projectNameTextEdit").Text = " " + name + " ";
                    Field<MemoEdit>(form, "descriptionMemoEdit").Text = "customers";
                    Click(form, "OK");
                }));

            Assert.True(refused);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(name + ": customers", chosen);
            Assert.Equal(Path.Combine(global::gardelio.App.Paths.Projects, name + ".dmeproj"), file);
        }
    }
}
