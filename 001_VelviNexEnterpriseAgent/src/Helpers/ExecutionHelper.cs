/*
 * Builds hidden, windowless child processes with redirected stdin, stdout and stderr.
 * RunProcessAsync starts the process itself and returns a task that completes with the exit code.
 * RunProcess returns the process unstarted, so the caller can attach output handlers and then
 * start it.
 */
using System.Diagnostics;
using System.Threading.Tasks;

namespace VelviNexEnterpriseAgent.Helpers
{
    public static class ExecutionHelper
    {
        /// <summary>
        /// Execute asynchronous a process and return back
        /// </summary>
        /// <param name="command">The name of executed program</param>
        /// <param name="arguments">The arguments of executed program</param>
        public static Task<int> RunProcessAsync(string command, string arguments)
        {
            // Completed from the Exited event, which is raised only because EnableRaisingEvents is
            // set.
            var tcs = new TaskCompletionSource<int>();
            var process = new Process
            {
                StartInfo =
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = command,
                    Arguments = arguments,
                    Verb = "runas",
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    CreateNoWindow = true,
                    ErrorDialog = false,
                },
                EnableRaisingEvents = true
            };
            process.Exited += (sender, args) =>
            {
                // The exit code is read before Dispose; it can no longer be read once the process
                // object is released.
                tcs.SetResult(process.ExitCode);
                process.Dispose();
            };
            process.Start();
            // No DataReceived handlers are attached here, so output lines are read and dropped.
            // Reading still drains the pipes, so the child does not block on a full buffer.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Closing stdin gives the child end-of-input right away, so it never waits for input.
            process.StandardInput.Close();
            return tcs.Task;
        }

        /// <summary>
        /// The caller must call Start. Because output is redirected, the caller should also read
        /// it.
        /// </summary>
        public static Process RunProcess(string command, string arguments)
        {
            var process = new Process
            {
                StartInfo =
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = command,
                    Arguments = arguments,
                    Verb = "runas",
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    CreateNoWindow = true,
                    ErrorDialog = false,
                },
                EnableRaisingEvents = true
            };
            return process;
        }
    }
}
