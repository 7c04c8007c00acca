using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTab;
using gardelio.Data;
using gardelio.Forms;
using gardelio.Licensing;
using gardelio.Matching.Project;
using Microsoft.Win32;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.App
{
    /// <summary>The main program started as a user starts it, and the licence rule of its start.</summary>
    [Collection("Data")]
    public class ProgramStartTests
    {
        [Fact]
        public void TheProgramShowsItsSplashScreenThenTheMainWindowWithEveryTab()
        {
            string[] tabs = null;
            RunTheProgram(On<MainForm>(main => tabs = All(main).OfType<XtraTabControl>().First().TabPages.Cast<XtraTabPage>().Select(p => p.Name).ToArray()));

            Assert.Equal(new[]
            {
                "startXtraTabPage", "dataImportXtraTabPage", "dataProfileXtraTabPage", "addressVerificationXtraTabPage",
                "standardizationXtraTabPage", "dataSourcesToMatchXtraTabPage", "scenarioXtraTabPage", "deduplicationResultsXtraTabPage",
                "survivorXtraTabPage", "finalExportXtraTabPage", "schedulerXtraTabPage"
            }.OrderBy(n => n), tabs.OrderBy(n => n));
        }

        /// <summary>
        /// Starts the program as a user does, past its splash screen, plays the steps in its main
        /// window, and closes it.
        /// </summary>
        internal static void RunTheProgram(params Func<bool>[] steps)
        {
            MainForm mainForm = null;
            var beforeProgress = DataEvents.BeforeProgress;
            var onProgress = DataEvents.OnProgress;
            var afterProgress = DataEvents.AfterProgress;
            // A program starts with nothing running (else closing it asks first whether to stop the work).
            DataEvents.IsRunning = false;
            try
            {
                Run(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }),
                    new[] { On<SplashScreen>(splash => Click(splash, "Proceed")), On<MainForm>(main => mainForm = main) }
                        .Concat(steps)
                        .Concat(new[] { On<MainForm>(main => Post(main, main.Close)), Answer("Yes") }).ToArray());
            }
            finally
            {
                // The program ends with its window; here the engine, the progress callbacks and the projects folder go on, so the window's handlers leave them.
                if (mainForm != null)
                {
                    Field<ProjectListControl>(mainForm, "projectListControl").StopWatcher();
                    Unsubscribe(typeof(DMController), null, mainForm);
                    Unsubscribe(DMController.Engine.GetType(), DMController.Engine, mainForm);
                    Unsubscribe(typeof(global::gardelio.App.Paths), null, mainForm);
                }
                DataEvents.BeforeProgress = beforeProgress;
                DataEvents.OnProgress = onProgress;
                DataEvents.AfterProgress = afterProgress;
            }
        }

        /// <summary>Selects a project file in the Start tab's list, as a click on its row does.</summary>
        internal static void SelectProject(MainForm main, string file)
        {
            var list = Field<ProjectListControl>(main, "projectListControl");
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(list, "projectGridView");
            for (var row = 0; row < 100 && list.SelectedProjectFullName != file; row++)
                view.FocusedRowHandle = row;
        }

        private static void Unsubscribe(Type type, object owner, MainForm mainForm)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                             .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType) && f.IsStatic == (owner == null)))
                {
                    var handlers = (Delegate)field.GetValue(owner);
                    foreach (var handler in handlers?.GetInvocationList() ?? new Delegate[0])
                        if (handler.Target == mainForm || handler.Target?.GetType().DeclaringType == typeof(MainForm))
                            handlers = Delegate.Remove(handlers, handler);
                    field.SetValue(owner, handlers);
                }
            }
        }

        [Fact]
        public void AnEndedTrialOrAClockSetBackEndsTheProgramAfterTheSplashScreen()
        {
            var allows = typeof(MainForm).Assembly.GetType("gardelio.Program").GetMethod("LicenceAllowsStart", BindingFlags.NonPublic | BindingFlags.Static);
            var folder = Path.Combine(Path.GetTempPath(), "gardelio.Start." + Guid.NewGuid().ToString("N"));
            var keyPath = @"Software\GardeLio.Tests." + Guid.NewGuid().ToString("N");
            try
            {
                Func<DateTime, DateTime, bool> startsWith = (start, lastSeen) =>
                {
                    Directory.CreateDirectory(folder);
                    File.WriteAllLines(Path.Combine(folder, "registration.dat"), new[] { "TrialStart=" + start.ToString("o"), "LastSeen=" + lastSeen.ToString("o") });
                    using (var key = Registry.CurrentUser.CreateSubKey(keyPath))
                    {
                        key.SetValue("TrialStart", start.ToString("o"));
                        key.SetValue("LastSeen", lastSeen.ToString("o"));
                    }
                    return (bool)allows.Invoke(null, new object[] { new Registration(Path.Combine(folder, "registration.dat"), keyPath) });
                };

                Assert.True(startsWith(DateTime.UtcNow.AddDays(-3), DateTime.UtcNow.AddHours(-1)));
                Assert.False(startsWith(DateTime.UtcNow.AddDays(-31), DateTime.UtcNow.AddHours(-1)));
                Assert.False(startsWith(DateTime.UtcNow.AddDays(-3), DateTime.UtcNow.AddDays(2)));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
