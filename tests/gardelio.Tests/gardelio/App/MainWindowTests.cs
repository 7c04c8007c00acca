using System;
using System.Reflection;
using DevExpress.XtraBars;
using gardelio.Dialogs;
using gardelio.Matching.Project;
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
    }
}
