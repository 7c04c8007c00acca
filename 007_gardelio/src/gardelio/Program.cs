using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using gardelio.App;
using gardelio.ErrorHandler;
using gardelio.Forms;
using gardelio.Licensing;
using gardelio.SchedulerNamespace;
using gardelio.Windows;
using log4net;
using log4net.Config;
using DmeSchedulerServer;
using VelviNex.Project.ApplicationSettings;

namespace gardelio
{
    static class Program
    {
        private const string MutexId = "gardelio_VelviNexEnterprise_3F2B6C1E-7A4D-4E59-9C1B-2D8E5F0A6B17";
        private const int AgentConnectTimeout = 30000;
        private static readonly ILog Log = LogManager.GetLogger(typeof(Program));

        /// <summary>
        /// "-p &lt;project&gt; ..." runs a saved project without a window; the Enterprise Agent's
        /// "&lt;tasks file&gt; &lt;task&gt; &lt;data&gt; &lt;temp&gt; [/r]" runs one of its tasks; otherwise one copy at a time: the
        /// settings and folders first, then the log, the saved language, the licence and its splash
        /// screen, and the main window.
        /// </summary>
        [STAThread]
        static void Main(string[] commandLine)
        {
            // Mono's X11 driver, read once when it starts: no input method, whose Xlib calls a wait form's own
            // thread (SplashScreenManager) made while the window thread filtered its events crashed the program
            // (SIGSEGV in XFilterEvent). Windows ignores the variable.
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
            // The runs read the program's own path first, as the command line gives it.
            var args = new[] { Application.ExecutablePath }.Concat(commandLine).ToArray();
            if (args.Length > 1 && args[1] == "-p")
            {
                RunFromCommandLine(args);
                return;
            }
            if (args.Length > 2)
            {
                RunScheduledTask(args);
                return;
            }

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

        /// <summary>A project run from the command line: its parameters, or what is wrong with them and the help.</summary>
        private static void RunFromCommandLine(string[] args)
        {
            Matching.ApplicationSettings.Load();
            XmlConfigurator.Configure();
            var parameters = new ProjectRunParameters();
            if (!parameters.ParseArgs(args, out var error))
            {
                Console.WriteLine(error);
                ProjectRunParameters.ShowHelpMessage();
                Environment.ExitCode = 1;
                return;
            }
            var processor = new ProjectBackgroundProcessor(parameters);
            if (processor.Init())
                processor.AutoProcessProject();
            else
                Environment.ExitCode = 1;
        }

        /// <summary>
        /// A task of the Enterprise Agent, which waits for this run on its pipe and hears its stages;
        /// the run writes the task's state back to the tasks file.
        /// </summary>
        private static void RunScheduledTask(string[] args)
        {
            Matching.ApplicationSettings.Load();
            XmlConfigurator.Configure();
            DmeAgentClient agentClient = null;
            try
            {
                agentClient = new DmeAgentClient();
                agentClient.Connect(AgentConnectTimeout);
            }
            catch (PlatformNotSupportedException exception)
            {
                // Mono opens a pipe of the local machine only: the task runs without the agent's cancel.
                Log.Warn("No pipe to the agent: " + exception.Message);
            }
            var processor = new ProjectProcessor(args, agentClient);
            // The agent reports any exit code but 0, 100 (cancelled) and 102 (warnings) as an error.
            if (!processor.Init() || !processor.AutoProcessProject())
                Environment.ExitCode = 1;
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
