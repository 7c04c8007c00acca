using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.ApplicationSettingsGui;
using VelviNex.Project.ApplicationSettings;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.App
{
    using ApplicationSettings = global::gardelio.Matching.ApplicationSettings;

    /// <summary>The settings window opened from the main window's ribbon, a setting changed and kept with OK.</summary>
    [Collection("Data")]
    public class ApplicationSettingsFormTests
    {
        [Fact]
        public void OkSavesTheFreeSpaceTypedInTheSettingsWindow()
        {
            var before = ApplicationSettings.MinFreeSpaceOnDriveInGB;
            // OK also saves the language shown, in the user's registry, which outlives this test run.
            var culture = ApplicationCultureManager.LoadCultureSettings();
            try
            {
                ProgramStartTests.RunTheProgram(
                    On<MainForm>(main => ClickItem(main, "Settings")),
                    On<ApplicationSettingsForm>(form =>
                    {
                        var space = Field<MinHdSpaceUserControl>(form, "minHdSpaceUserControl");
                        Field<TextEdit>(space, "_dataGbTextEdit").Text = (before + 2).ToString();
                        Click(form, "OK");
                    }),
                    () => Open<ApplicationSettingsForm>() == null);

                ApplicationSettings.Load();
                Assert.Equal(before + 2, ApplicationSettings.MinFreeSpaceOnDriveInGB);
            }
            finally
            {
                ApplicationSettings.MinFreeSpaceOnDriveInGB = before;
                ApplicationSettings.Save();
                ApplicationCultureManager.SaveCultureSettings(culture);
            }
        }

        [Fact]
        public void TheNoteOfInvalidPathsShowsOnlyWhileAPathIsMarked()
        {
            var shown = new System.Collections.Generic.List<bool>();
            ProgramStartTests.RunTheProgram(
                On<MainForm>(main => ClickItem(main, "Settings")),
                On<ApplicationSettingsForm>(form =>
                {
                    var note = Field<Label>(form, "invalidPathsLabel");
                    var dataPath = Field<TextEdit>(form, "dataPathTextEdit");
                    var folder = dataPath.Text;
                    // As leaving the data folder's box checks it.
                    var check = typeof(ApplicationSettingsForm).GetMethod("pathTextEdit_Validating", BindingFlags.Instance | BindingFlags.NonPublic);
                    shown.Add(note.Visible);
                    foreach (var path in new[] { "/proc/no such folder", folder })
                    {
                        dataPath.Text = path;
                        check.Invoke(form, new object[] { dataPath, new CancelEventArgs() });
                        shown.Add(note.Visible);
                    }
                    Click(form, "Cancel");
                }),
                () => Open<ApplicationSettingsForm>() == null);

            Assert.Equal(new[] { false, true, false }, shown);
        }
    }
}
