using System.Diagnostics;
using System.Threading.Tasks;

namespace VelviNex.SchedulerNamespace
{
    public static class ExecutionHelper
    {
        /// <summary>
        /// Starts the command hidden and returns a task that completes with true when the process
        /// exits, whatever its exit code. The exit handler disposes the process.
        /// </summary>
        public static Task RunProcessAsync(string command, string arguments)
        {
            var tcs = new TaskCompletionSource<bool>();

            var process = new Process
            {
                StartInfo = { WindowStyle = ProcessWindowStyle.Hidden, FileName = command, Arguments = arguments, Verb ="runas", UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true, RedirectStandardInput = true, CreateNoWindow = true, ErrorDialog = false },
                EnableRaisingEvents = true
            };

            process.Exited += (sender, args) =>
            {
                tcs.SetResult(true);
                process.Dispose();
            };

            process.Start();

            return tcs.Task;
        }
    }
}
