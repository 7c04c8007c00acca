using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.AddressVerification;
using gardelio.AddressVerificationGUI;
using gardelio.ApplicationSettingsGui;
using gardelio.Data.DataTransformation;
using gardelio.DataGUI.ItemsSelector;
using gardelio.Matching.Project;
using Xunit;
using static gardelio.Tests.TestEnvironment;
using static gardelio.Tests.UiScript;
using Settings = gardelio.Matching.ApplicationSettings;

namespace gardelio.Tests.gardelio.AddressVerification
{
    /// <summary>
    /// The Address Verification tab. The trial licence does not give address verification, so the
    /// tab's activation stays closed; its control is driven directly behind that gate (the project
    /// and settings assigned as the main window assigns them, then its own handlers), with an
    /// address data folder made here in the stand-in's format (see README).
    /// </summary>
    [Collection("Data")]
    public class AddressVerificationTabTests
    {
        /// <summary>
        /// An address data folder: its version file (release, the days until the data and the engine
        /// expire), the reference list of addresses and the geocoding file beside them.
        /// </summary>
        internal static string AddressData(string release = "202612", int dataDays = 30, int libraryDays = 200)
        {
            var folder = TempDir();
            File.WriteAllLines(Path.Combine(folder, "Config.acu"), new[]
            {
                "Release=" + release,
                "DataExpires=" + DateTime.Today.AddDays(dataDays).ToString("yyyy-MM-dd"),
                "LibraryExpires=" + DateTime.Today.AddDays(libraryDays).ToString("yyyy-MM-dd")
            });
            Directory.CreateDirectory(Path.Combine(folder, "Database"));
            File.WriteAllLines(Path.Combine(folder, "Database", "Addresses.txt"), new[]
            {
                "# delivery line, city, state, ZIP, ZIP+4",
                "123 Main Street\tSpringfield\tIL\t62701\t1234",
                "125 Main Street\tSpringfield\tIL\t62701\t1236",
                "400 North Oak Avenue\tSpringfield\tIL\t62704\t4410"
            });
            File.WriteAllText(Path.Combine(folder, "Accugeo.dat"), string.Empty);
            return folder;
        }

        /// <summary>Points the settings at an address data folder (and its geocoding file).</summary>
        internal static void UseAddressData(string folder)
        {
            Settings.AccuPath = folder;
            Settings.GeoCodePath = Path.Combine(folder, "Accugeo");
        }

        private static ProjectInfo NewProject() =>
            new ProjectInfo(null, null, null) { ProjectName = "P" + Guid.NewGuid().ToString("N").Substring(0, 8) };

        private static void Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        private static string[] Included(AddressVerificationSettings settings) =>
            settings.OutputColumnSettings.Where(s => s.Include).OrderBy(s => s.Order).Select(s => s.FieldName).ToArray();

        [Fact]
        public void OutputColumnsChosenOnTheTabAreAppliedInTheirOrderWhenTheTabIsLeft()
        {
            using (var project = NewProject())
            using (var control = new AddressVerificationSettingsControl())
            {
                var settings = project.AddressVerificationSettings;
                control.ProjectInfo = project;
                control.AddressVerificationSettings = settings;
                var applied = 0;
                settings.OutputSettingsChanged += (sender, e) => applied++;

                var selector = Field<ItemsSelectionControl>(control, "itemsSelectionControl");
                var selected = Field<ListBoxControl>(selector, "selectedListBox");
                selected.SelectedIndex = selected.FindString("CASS_ErrorCode");
                Click(selector, "Remove");
                selected.SelectedIndex = selected.FindString("CASS_MatchKey");
                Call(selector, "ListBox_MouseDown", selected, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Click(selector, "Move up");
                Click(selector, "Move up");
                Assert.True(settings.SettingsChanged());

                control.Deactivate();

                Assert.Equal(1, applied);
                Assert.False(settings.SettingsChanged());
                Assert.Equal(new[] { "CASS_Address", "CASS_Address2", "CASS_City", "CASS_State", "CASS_MatchKey", "CASS_Zip", "CASS_Zip4" },
                    Included(settings));
                Assert.Equal(new[] { "CASS_ErrorCode" }, Field<ListBoxControl>(selector, "availableListBox").Items.Cast<ISelectableItem>().Select(i => i.FieldName));
            }
        }

        [Fact]
        public void TheChosenOutputColumnsAreKeptInTheProjectFile()
        {
            var file = Path.Combine(TempDir(), "av.dmeproj");
            using (var project = NewProject())
            using (var control = new AddressVerificationSettingsControl())
            {
                control.ProjectInfo = project;
                control.AddressVerificationSettings = project.AddressVerificationSettings;
                var selector = Field<ItemsSelectionControl>(control, "itemsSelectionControl");
                var selected = Field<ListBoxControl>(selector, "selectedListBox");
                selected.SelectedIndex = selected.FindString("CASS_Address2");
                Click(selector, "Remove");
                selected.SelectedIndex = selected.FindString("CASS_Zip4");
                Call(selector, "ListBox_MouseDown", selected, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Click(selector, "Move up");
                control.Deactivate();
                project.Save(file);
                Assert.True(project.IsSaved, project.LastError);
            }

            using (var opened = new ProjectInfo())
            {
                Assert.True(opened.Load(file, false), opened.LastError);
                Assert.Equal(new[] { "CASS_Address", "CASS_City", "CASS_State", "CASS_Zip4", "CASS_Zip", "CASS_MatchKey", "CASS_ErrorCode" },
                    Included(opened.AddressVerificationSettings));
                Assert.False(opened.AddressVerificationSettings.SettingsChanged());
            }
        }

        [Fact]
        public void ReleaseDateAndExpiryAreReadFromTheAddressDataFolder()
        {
            UseAddressData(AddressData("202612", dataDays: 30, libraryDays: 200));
            using (var control = new AddressVerificationSettingsControl { AddressVerificationSettings = new AddressVerificationSettings() })
            {
                Call(control, "UpdateReleaseDateTextBox");

                Assert.Equal("2026.12", Field<TextEdit>(control, "releaseDateTextEdit").Text);
                Assert.Equal(30, DiagramGenerator.GetDataExpirationDays(Settings.AccuPath));
                Assert.Equal(200, DiagramGenerator.GetDllExpirationDays(Settings.AccuPath));
                Assert.True(Settings.CassDirsExist);
                Assert.False(DiagramGenerator.IsCassExpired(Settings.AccuPath, out var message));
                Assert.Equal(string.Empty, message);
            }
        }

        [Fact]
        public void SearchFormStopsWhenAskedAndGivesNoFolderWhenItFoundNone()
        {
            using (var form = new AccuZipSearchForm())
            {
                var log = Field<DevExpress.XtraRichEdit.RichEditControl>(form, "logMemoEdit");
                // Stop is pressed as the search starts, before it has read a folder, so it ends at
                // the first file it meets whatever the machine holds; not stopped, it would go on
                // through every top-level folder of every drive.
                form.Load += (sender, e) => Call(form, "stopButton_Click", null, EventArgs.Empty);
                // Shown without a loop of its own: a search that goes on fails the wait, where a
                // dialog would ask on closing whether to stop it and stay open.
                form.Show();
                DataProfile.DataProfileTabTests.WaitFor(() => !form.IsProcessRunning);
                Click(form, "OK");

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Contains("Cancelled!", log.HtmlText);
                Assert.True(Field<ProgressBarControl>(form, "progressBarControl").Position < 100);
                Assert.Equal(string.Empty, form.AccuZipPath);
                Assert.Equal(string.Empty, form.AccuGeoPath);
            }
        }

        [Fact]
        public void WithNoAddressDataFolderTheFoldersAreReportedMissing()
        {
            UseAddressData(Path.Combine(TempDir(), "AccuZip"));
            using (var control = new AddressVerificationSettingsControl { AddressVerificationSettings = new AddressVerificationSettings() })
            {
                Call(control, "UpdateReleaseDateTextBox");

                Assert.Equal(string.Empty, Field<TextEdit>(control, "releaseDateTextEdit").Text);
                Assert.False(Settings.CassDirsExist);
                Assert.True(DiagramGenerator.IsCassExpired(Settings.AccuPath, out var message));
                Assert.Contains("does not exist", message);
                Assert.Throws<DirectoryNotFoundException>(() => DiagramGenerator.GetDataExpirationDays(Settings.AccuPath));
            }
        }

        [Fact]
        public void UnderTheTrialLicenceTheTabIsDisabledAndShowsNoExpiry()
        {
            UseAddressData(AddressData());
            using (var project = NewProject())
            using (var control = new AddressVerificationSettingsControl())
            {
                control.ProjectInfo = project;
                control.AddressVerificationSettings = project.AddressVerificationSettings;
                var activated = false;
                control.TabActivated += (sender, e) => activated = true;

                control.Activate();

                Assert.False(control.Enabled);
                Assert.False(activated);
                Assert.Equal(string.Empty, Field<TextEdit>(control, "releaseDateTextEdit").Text);
                Assert.Equal(string.Empty, Field<LabelControl>(control, "dataExpirationLabel").Text);
            }
        }

        [Fact]
        public void ExpiredDataOrEngineIsReportedWithItsDate()
        {
            var expiredData = AddressData(dataDays: -3);
            Assert.True(DiagramGenerator.IsCassExpired(expiredData, out var message));
            Assert.Contains("data expired on " + DateTime.Today.AddDays(-3).ToString("d"), message);
            Assert.Equal(-3, DiagramGenerator.GetDataExpirationDays(expiredData));

            Assert.True(DiagramGenerator.IsCassExpired(AddressData(dataDays: 10, libraryDays: -1), out message));
            Assert.Contains("engine expired on", message);
        }

        [Fact]
        public void AReleaseTheVersionFileDoesNotGiveLeavesTheReleaseDateEmpty()
        {
            var folder = AddressData();
            File.WriteAllText(Path.Combine(folder, "Config.acu"), "DataExpires=2030-01-01\nLibraryExpires=2030-01-01\n");
            UseAddressData(folder);
            using (var control = new AddressVerificationSettingsControl { AddressVerificationSettings = new AddressVerificationSettings() })
            {
                Field<TextEdit>(control, "releaseDateTextEdit").Text = "old";
                Call(control, "UpdateReleaseDateTextBox");

                Assert.Equal(string.Empty, Field<TextEdit>(control, "releaseDateTextEdit").Text);
                Assert.True(DiagramGenerator.IsCassExpired(folder, out var message));
                Assert.Contains("release", message);
            }
        }

        [Fact]
        public void ACheckBoxChangeARefusingListenerVetoesLeavesTheSettingAsItWas()
        {
            var settings = new AddressVerificationSettings();
            using (var control = new AddressVerificationSettingsControl { AddressVerificationSettings = settings })
            using (var panel = new XtraScrollableControl())
            {
                control.BindSettingsToScrollableControl(panel);
                var matchKey = panel.Controls.OfType<CheckEdit>().Single(c => c.Text == "CASS_MatchKey");
                var changed = 0;
                settings.SomethingChanged += (sender, e) => changed++;

                EventHandler<SettingsChangingEventArgs> refuse = (sender, e) => e.Change = false;
                settings.OutputSettingsChanging += refuse;
                Call(matchKey, "OnClick", EventArgs.Empty);
                Assert.True(matchKey.Checked);
                Assert.True(settings.OutputColumnSettings.Single(s => s.CassOutputPart == CassOutputParts.MatchKey).Include);
                Assert.Equal(0, changed);

                settings.OutputSettingsChanging -= refuse;
                Call(matchKey, "OnClick", EventArgs.Empty);
                Assert.False(matchKey.Checked);
                Assert.False(settings.OutputColumnSettings.Single(s => s.CassOutputPart == CassOutputParts.MatchKey).Include);
                Assert.True(changed > 0);
                Assert.Equal(settings.OutputColumnSettings.Count, panel.Controls.OfType<CheckEdit>().Count());
            }
        }

        [Fact]
        public void LeavingTheTabWithNoChangeAppliesNothing()
        {
            using (var project = NewProject())
            using (var control = new AddressVerificationSettingsControl())
            {
                control.ProjectInfo = project;
                control.AddressVerificationSettings = project.AddressVerificationSettings;
                var applied = 0;
                project.AddressVerificationSettings.OutputSettingsChanged += (sender, e) => applied++;

                var selector = Field<ItemsSelectionControl>(control, "itemsSelectionControl");
                Click(selector, "Remove all");
                Click(selector, "Add all");
                control.Deactivate();

                Assert.Equal(0, applied);
                Assert.Equal(Enum.GetNames(typeof(CassOutputParts)).Select(n => "CASS_" + n), Included(project.AddressVerificationSettings));
            }
        }
    }
}
