using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using gardelio.Dialogs;
using gardelio.Matching.Project;
using gardelio.ProjectGUI;
using log4net;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.App
{
    /// <summary>The main window's status bar and title, in the program started as a user starts it.</summary>
    [Collection("Data")]
    public class MainWindowTests
    {
        [Fact]
        public void AnErrorEnablesTheExceptionsIndicatorWhoseWindowClearsIt()
        {
            BarButtonItem indicator = null;
            bool enabledByError = false, enabledAfterClear = true;
            ProgramStartTests.RunTheProgram(
                On<MainForm>(main =>
                {
                    indicator = Field<BarButtonItem>(main, "ExceptionMonitorBarButtonItem");
                    LogManager.GetLogger(typeof(MainForm)).Error("The project has failed to open.");
                    enabledByError = indicator.Enabled;
                    // As a double-click on the indicator does.
                    typeof(MainForm).GetMethod("ExceptionMonitorBarButtonItem_ItemDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(main, new object[] { indicator, new ItemClickEventArgs() });
                }),
                On<ExceptionsForm>(form => Click(form, "Clear and close")),
                On<MainForm>(main => enabledAfterClear = indicator.Enabled));

            Assert.True(enabledByError);
            Assert.False(enabledAfterClear);
        }

        [Fact]
        public void AProjectOpenedWithTheStartTabsButtonIsNamedInTheTitle()
        {
            var name = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string file, title = null;
            using (var project = new ProjectInfo(null, null, null) { ProjectName = name })
            {
                file = project.FullProjectFileName;
                project.Save(file);
            }

            ProgramStartTests.RunTheProgram(
                On<MainForm>(main =>
                {
                    ProgramStartTests.SelectProject(main, file);
                    ClickItem(main, "Open project");
                }),
                On<MainForm>(main => title = main.Text));

            Assert.EndsWith("[" + name + "]", title);
        }

        [Fact]
        public void ClosingTheWindowOfANewProjectWithYesToSaveEndsTheProgramAndWritesTheProjectsFile()
        {
            var name = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            MainForm main = null;

            // RunTheProgram closes the window last and answers Yes, here to "Save project", and returns once the program has ended.
            ProgramStartTests.RunTheProgram(
                On<MainForm>(form =>
                {
                    main = form;
                    ClickItem(form, "New project");
                }),
                On<NewProjectForm>(form =>
                {
                    Field<Control>(form, "projectNameTextEdit").Text = name;
                    Click(form, "OK");
                }),
                () => main.ProjectInfo?.ProjectName == name && !main.IsBusy);

            Assert.True(File.Exists(Path.Combine(global::gardelio.App.Paths.Projects, name + ".dmeproj")));
        }
    }
}
