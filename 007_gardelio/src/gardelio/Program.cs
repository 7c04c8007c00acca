using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using gardelio.App;
using gardelio.ErrorHandler;
using gardelio.Forms;
using gardelio.Licensing;
using gardelio.Windows;
using log4net;
using log4net.Config;
using VelviNex.Project.ApplicationSettings;

namespace gardelio
{
    static class Program
    {
        private const string MutexId = "gardelio_VelviNexEnterprise_3F2B6C1E-7A4D-4E59-9C1B-2D8E5F0A6B17";
        private static readonly ILog Log = LogManager.GetLogger(typeof(Program));

        /// <summary>
        /// One copy at a time: the settings and folders first, then the log, the saved language,
        /// the licence and its splash screen, and the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            using (var mutex = new VelviNexMutex(MutexId))
            {
                if (!mutex.TryOpenMutex())
                {
                    MessageBox.Show("The program is already running.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                Matching.ApplicationSettings.Load();
                Paths.CreateAppDirsIfNotExist();
                XmlConfigurator.Configure();
                Log.Info(Assembly.GetExecutingAssembly().FullName);

                var culture = ApplicationCultureManager.LoadCultureSettings();
                if (culture.Length > 0)
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(culture);

                Application.ThreadException += (sender, e) => HandleException(e.Exception);
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += (sender, e) => HandleException(e.ExceptionObject as Exception);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                var registration = Registration.GlobalRegistrationInstance;
                using (var splashScreen = new SplashScreen())
                    splashScreen.ShowDialog();
                if (!LicenceAllowsStart(registration))
                    return;

                var mainForm = new MainForm();
                mainForm.SubscribeToEvents();
                Application.Run(mainForm);
            }
        }

        /// <summary>
        /// The rule of the unattended runs (ProjectProcessor.CheckRegistration): a licence that
        /// fails its check after it was registered, a clock set back or an ended trial ends the
        /// program; the splash screen has told the user why.
        /// </summary>
        private static bool LicenceAllowsStart(Registration registration)
        {
            return !(!registration.Check(out _, out _) && registration.WasEverRegistered) && !registration.WrongTime && !registration.Expired;
        }

        /// <summary>An error nothing caught: logged, then the user ends the program, restarts it or goes on.</summary>
        private static void HandleException(Exception exception)
        {
            Log.Fatal(exception);
            ErrorHandlerForm.Exception = exception;
            using (var errorHandlerForm = new ErrorHandlerForm())
            {
                var result = errorHandlerForm.ShowDialog();
                if (result == DialogResult.Abort)
                    Environment.Exit(1);
                else if (result == DialogResult.Retry)
                    Restart.RestartApp();
            }
        }
    }
}
