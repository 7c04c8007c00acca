using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using gardelio.Licensing;
using Microsoft.Win32;
using Xunit;

namespace gardelio.Tests.gardelio.Licensing
{
    /// <summary>
    /// Each test keeps its trial in its own registration file and its own registry key, both
    /// removed afterwards, so the program's own trial is left alone.
    /// </summary>
    public class RegistrationTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "gardelio.Licensing." + Guid.NewGuid().ToString("N"));

        private readonly string _keyPath = @"Software\GardeLio.Tests." + Guid.NewGuid().ToString("N");

        private string FilePath => Path.Combine(_folder, "registration.dat");

        private Registration Open() => new Registration(FilePath, _keyPath);

        private static string Utc(DateTime time) => time.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);

        /// <summary>Records a trial in both places, as the class documents them.</summary>
        private void Record(DateTime start, DateTime lastSeen)
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllLines(FilePath, new[] { "TrialStart=" + Utc(start), "LastSeen=" + Utc(lastSeen) });
            using (var key = Registry.CurrentUser.CreateSubKey(_keyPath))
            {
                key.SetValue("TrialStart", Utc(start));
                key.SetValue("LastSeen", Utc(lastSeen));
            }
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(_keyPath, false);
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        [Fact]
        public void FirstUseStartsTheTrialWithAllItsDaysLeft()
        {
            var registration = Open();

            Assert.True(registration.Check(out var demoEnds, out var message));
            Assert.Equal(string.Empty, message);
            Assert.Equal(30, registration.TrialPeriod);
            Assert.Equal(registration.TrialPeriod, registration.Remains);
            Assert.Equal(0, registration.Elapsed);
            Assert.False(registration.Expired);
            Assert.False(registration.WrongTime);
            Assert.Equal(DateTime.Today.AddDays(30), demoEnds.Date);
            Assert.True(registration.IsRegisrationFileExists);
            using (var key = Registry.CurrentUser.OpenSubKey(_keyPath))
                Assert.NotNull(key.GetValue("TrialStart"));

            var again = Open();
            Assert.True(again.Check(out var sameEnd));
            Assert.Equal(demoEnds, sameEnd);
        }

        [Fact]
        public void AnExpiredTrialFailsTheCheck()
        {
            Record(DateTime.UtcNow.AddDays(-31), DateTime.UtcNow.AddHours(-1));
            var registration = Open();

            Assert.False(registration.Check(out var demoEnds, out var message));
            Assert.NotEmpty(message);
            Assert.True(registration.Expired);
            Assert.False(registration.WrongTime);
            Assert.Equal(0, registration.Remains);
            Assert.Equal(registration.TrialPeriod, registration.Elapsed);
            Assert.Equal(DateTime.Today.AddDays(-1), demoEnds.Date);
        }

        [Fact]
        public void AClockSetBackIsWrongTimeAndWinsNoDays()
        {
            Record(DateTime.UtcNow.AddDays(-5), DateTime.UtcNow.AddDays(2));
            var registration = Open();

            Assert.True(registration.WrongTime);
            Assert.False(registration.Check(out _, out var message));
            Assert.NotEmpty(message);
            Assert.Equal(7, registration.Elapsed);

            Record(DateTime.UtcNow.AddDays(-29), DateTime.UtcNow.AddDays(2));
            Assert.True(Open().Expired);
        }

        [Fact]
        public void DeletingOrDamagingTheRegistrationFileDoesNotRestartTheTrial()
        {
            Record(DateTime.UtcNow.AddDays(-31), DateTime.UtcNow.AddHours(-1));
            File.Delete(FilePath);

            var registration = Open();
            Assert.True(registration.IsRegisrationFileExists);
            Assert.True(registration.Expired);
            Assert.False(registration.Check(out _, out _));

            File.WriteAllText(FilePath, "damaged");
            Assert.True(Open().Expired);
            Assert.Contains(File.ReadAllLines(FilePath), line => line.StartsWith("TrialStart="));

            Registry.CurrentUser.DeleteSubKeyTree(_keyPath, false);
            Assert.True(Open().Expired);

            Registry.CurrentUser.DeleteSubKeyTree(_keyPath, false);
            File.WriteAllText(FilePath, "damaged");
            Assert.True(Open().Expired);
        }

        [Fact]
        public void TheRegistrationDialogShowsTheTrialAndRefusesAKey()
        {
            using (var form = new RegistrationForm(Open()))
            {
                form.Show();
                var state = form.Controls.Find("trialStateLabel", true).Single();
                Assert.Contains("30 of 30 days", state.Text);

                form.Controls.Find("keyTextBox", true).Single().Text = "ABCD-EFGH-IJKL-MNOP";
                ((Button)form.Controls.Find("registerSimpleButton", true).Single()).PerformClick();

                Assert.Contains("not valid", form.Controls.Find("messageLabel", true).Single().Text);
                Assert.True(form.Visible);
                Assert.False(Registration.Registered);
            }
        }
    }
}
