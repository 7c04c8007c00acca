/*
 * Application entry point. It allows one instance through a named mutex, loads settings, creates
 * the app directories and configures log4net. It installs handlers that log any unhandled
 * exception and relaunch the executable with "-restart". It then sets the culture, applies
 * optional command-line defaults to the main form and runs the message loop. A relaunched instance
 * waits 5 seconds first, so the exiting instance can release the mutex.
 */
using System;
using System.Reflection;
using System.Threading;
using gardelio.App;
using VelviNexEnterpriseAgent.Globalization;
using gardelio.Matching;
using log4net;
using log4net.Config;
using ModuleInitializer = VelviNex.Common.UI.ModuleInitializer;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Windows.Forms;
using VelviNexEnterpriseAgent.Helpers;
using System.IO;
using VelviNex.Common.UI;

namespace VelviNexEnterpriseAgent
{
    static class Program
    {
        const string appGuid = "BA4FA52D-CA79-497C-9B27-2D91E659515E";
        /// <summary>
        /// Any process that opens a mutex with this name counts as an already running agent.
        /// </summary>
        const string mutexName = "VelviNexEnterpriseAgent_" + appGuid;
        private const string AutoRestartArg = "-restart";
        static readonly ILog log;

        /// <summary>
        /// Runs before Main, so the logger and module initialization exist before any other code in
        /// Program.
        /// </summary>
        static Program()
        {
            log = LogManager.GetLogger(typeof(Program));
            ModuleInitializer.Initialize();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var args = Environment.GetCommandLineArgs();

            // args[0] is the executable path, so this matches exactly one extra argument equal to
            // "-restart", as passed by RestartApplication.
            if (args != null && args.Length == 2 && AutoRestartArg.Equals(args[1]))
            {
                Thread.Sleep(5000);
            }

            using (Mutex mutex = new Mutex(false, mutexName))
            {
                // WaitOne(0) tries to take the mutex without waiting. The mutex stays held for the
                // whole using block, keeping other instances out until Application.Run returns.
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(Localizer.PopUps.AgentBeingRun.Text, Localizer.PopUps.AgentBeingRun.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Settings and directories are set up before log4net is configured and the first
                // message is logged.
                ApplicationSettings.Load();
                Paths.CreateAppDirsIfNotExist();
                XmlConfigurator.Configure();
                log.Info(Assembly.GetExecutingAssembly().FullName);

                Application.ThreadException += UIThreadException;
                // CatchException sends UI-thread exceptions to ThreadException instead of the
                // default dialog. It has to be set before any form is created.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                // Covers exceptions on non-UI threads, such as SchedulerAgent's workers.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Localizer.SetCurrentCulture();
                MainForm frm = new MainForm();
                // More than four arguments are read as executable, tasks file, data path and temp
                // path. A file path that does not exist becomes empty. Example: "Agent.exe
                // C:\dme.exe C:\tasks.xml D:\data D:\tmp" uses all four. The agent then receives
                // the form's resolved values, not the raw arguments.
                if (args.Length > 4)
                {
                    frm.DefaultExecutableName = File.Exists(args[1]) ? args[1] : string.Empty;
                    frm.DefaultTasksFileName = File.Exists(args[2]) ? args[2] : string.Empty;
                    frm.DefaultDataPath = args[3];
                    frm.DefaultTempDataPath = args[4];
                    frm.SetDefaultSettingsIfNeeded();
                    frm.Agent.SetExecutableFileName(frm.DmeExecutableName);
                    frm.Agent.SetSchedulerFileName(frm.SchedulerSettingsFileName);
                    frm.Agent.DataPath = frm.DataPath;
                    frm.Agent.TempDataPath = frm.TempDataPath;
                }

                Application.Run(frm);
            }
        }

        #region event handlers
        /// <summary>
        /// Handles the exception event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="t"><see cref="ThreadExceptionEventArgs"/> instance containing the event data.</param>
        static void UIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            log.Fatal(t.Exception);
            RestartApplication();
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            log.Fatal(e.ExceptionObject);
            RestartApplication();
        }
        #endregion

        /// <summary>
        /// Starts a new copy with "-restart", sets exit code -1 and ends the message loop. Leaving
        /// Main then releases the mutex that the new copy will wait for.
        /// </summary>
        private static void RestartApplication()
        {
            var proc = ExecutionHelper.RunProcess(Application.ExecutablePath, AutoRestartArg);
            proc.Start();

            Environment.ExitCode = -1;
            Application.Exit();
        }
    }
}
