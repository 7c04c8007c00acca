/*
 * Builds and launches a helper executable for the product update. C# source is read from a
 * resource embedded in this assembly and compiled with the CodeDom C# provider, with the output
 * named inside the temp folder. RunInstallation then starts that executable with a hidden window,
 * passing the current process id, the MSI name, this program's path, the temp folder and a delay.
 * Both calls must get the same executable name, since each combines it with TempPath on its own.
 */
#region Usings

using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Diagnostics;
using log4net;

#endregion

namespace gardelio.AutoUpdate
{
    /// <summary>
    /// Helper class used to run the product update process.
    /// </summary>
    public class AutoUpdateHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(AutoUpdateHelper));
        /// <summary>
        /// Set once by the constructor. It places the compiled output and the compiler's scratch
        /// files, and it is passed to the launched program.
        /// </summary>
        private string _tempPath;

        public AutoUpdateHelper(string tempPath)
        {
            _tempPath = tempPath;
        }

        /// <summary>
        /// Get specified file content
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public string GetCodeFileContent(string resourceName)
        {
            string fileContent = string.Empty;
            // The resource is looked up by its exact manifest name in the executing assembly. A
            // missing resource gives an empty string rather than an exception.
            using (var s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (s == null)
                    return fileContent;

                using (var sr = new StreamReader(s))
                {
                    fileContent = sr.ReadToEnd();
                }
            }

            return fileContent;
        }

        /// <summary>
        /// Generate auto update application
        /// </summary>
        /// <param name="sourceCode"></param>
        /// <param name="appExeFileName"></param>
        /// <param name="mainClass">Main class entry</param>
        /// <returns>True indicates that the application is created successfully.</returns>
        public bool GenerateApplication(string sourceCode, string appExeFileName, string mainClass)
        {
            string[] sourceCodes = new string[] { sourceCode };
            string appFullName = Path.Combine(TempPath, appExeFileName);
            CompilerParameters compilerParams = new CompilerParameters
            {
                GenerateExecutable = true,
                OutputAssembly = appFullName,
                IncludeDebugInformation = false,
                GenerateInMemory = true,
                WarningLevel = 3,
                TreatWarningsAsErrors = false,
                CompilerOptions = "/optimize",
                ReferencedAssemblies = { "System.dll", "System.Diagnostics.Process.dll" },
                TempFiles = new TempFileCollection(this.TempPath, false)
            };

            // Support dynamic application compilation
            using (CodeDomProvider cp = new Microsoft.CSharp.CSharpCodeProvider())
            {
                // The entry class is set only when the provider supports entry points. It picks
                // whose Main runs when the source has several.
                if (cp.Supports(GeneratorSupport.EntryPointMethod))
                {
                    compilerParams.MainClass = mainClass;
                }

                // Build the product file
                CompilerResults results = cp.CompileAssemblyFromSource(compilerParams, sourceCodes);

                // Check the compile result
                if (results.Errors.HasErrors)
                {
                    Log.Warn("Error building auto update application.");
                    // Warnings and errors are all logged here, but the method returns false only
                    // when there are errors. Warnings alone still return true.
                    foreach (CompilerError err in results.Errors)
                    {
                        Log.Warn(err);
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Function to run product update process.
        /// </summary>
        /// <param name="msiFileName"></param>
        /// <param name="appExeFileName"></param>
        public void RunInstallation(string msiFileName, string appExeFileName)
        {
            Process currentProcess = Process.GetCurrentProcess();
            string currentPath = currentProcess.MainModule.FileName;
            string runFileName = Path.Combine(this.TempPath, appExeFileName);

            // Delay before running installation
            int delay = 10;
            // For example, pid 4120, "setup.msi", "C:\app\g.exe", "C:\t" and a delay of 10 give:
            // 4120 "setup.msi" "C:\app\g.exe" "C:\t" 10. The quotes keep paths with spaces as
            // single arguments.
            string commandLine =
                string.Format("{0} \"{1}\" \"{2}\" \"{3}\" {4}",
                    currentProcess.Id,
                    msiFileName,
                    currentPath,
                    this.TempPath,
                    delay);

            ProcessStartInfo app = new ProcessStartInfo(runFileName)
            {
                Arguments = commandLine,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            // Returns once the child is started, without waiting for it to finish.
            Process.Start(app);
        }

        /// <summary>
        /// Read-only. The value comes only from the constructor.
        /// </summary>
        public string TempPath
        {
            get
            {
                return _tempPath;
            }
        }
    }
}
