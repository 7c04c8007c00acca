/*
 * Runs two background loops. One reloads the scheduler file every 60 seconds. The other picks the
 * next due task and launches the executable for it, then streams its output lines to
 * OnMessageReceived. When stopped, it sends a cancel command over a DmeAgentServer; when the task
 * ends, it reports the exit code through OnStatusChanged. Start launches both threads. Stop only
 * clears their flags, so each loop ends at its next check, which can be up to 60 seconds later.
 * The file and path properties are read under a lock because another thread may set them while a
 * worker reads them.
 */
using System;
using System.Diagnostics;
using System.Text;
using VelviNexEnterpriseAgent.Globalization;
using System.Threading;
using VelviNexEnterpriseAgent.Helpers;
using DmeScheduler;
using System.IO;
using DmeSchedulerServer;

namespace VelviNexEnterpriseAgent.SchedulerClasses
{
    public class SchedulerAgent
    {
        /// <summary>
        /// Guards the path and reload properties and _runningProcess.
        /// </summary>
        private readonly object _lockObject = new object();
        /// <summary>
        /// These callbacks are invoked on worker threads, so UI subscribers have to marshal to the
        /// UI thread themselves.
        /// </summary>
        public Action<string> OnStatusChanged;
        public Action<string> OnMessageReceived;
        public Action<ProjectTask> OnInitDataGrid;
        private bool _isRunning;
        private AgentScheduler _scheduler;
        private string _schedulerFileName;
        private string _executableFileName;
        private string _dataPath;
        private string _tempDataPath;
        private Thread _loadThread;
        private Thread _executeTread;
        private bool _isReloadDataSources;

        /// <summary>
        /// Set by callers and read by the worker loops without a lock; volatile makes each loop see
        /// a change on its next check.
        /// </summary>
        private volatile bool _doDataLoading;
        private volatile bool _doTaskExecute;
        private volatile bool _canExecuteNextTask;
        private volatile Process _runningProcess;

        public void DoOnStatusChanged(string status)
        {
            if (OnStatusChanged != null)
            {
                OnStatusChanged(status);
            }
        }

        public void DoOnMessageReceived(string message)
        {
            if (OnMessageReceived != null)
            {
                OnMessageReceived(message);
            }
        }

        public void DoOnInitDataGrid(ProjectTask projectTask)
        {
            if (OnInitDataGrid != null)
            {
                OnInitDataGrid(projectTask);
            }
        }

        /// <summary>
        /// Loads the scheduler file at once. _canExecuteNextTask starts true so the first loop pass
        /// can pick a task.
        /// </summary>
        public SchedulerAgent(string exeFileName, string fileName, string dataPath, string tempDataPath)
        {
            this._isRunning = false;
            this.SchedulerFileName = fileName;
            this.ExecutableFileName = exeFileName;
            this.DataPath = dataPath;
            this.TempDataPath = tempDataPath;
            this._scheduler = new AgentScheduler();
            this._scheduler.Load(this.SchedulerFileName);
            _doDataLoading = false;
            _doTaskExecute = false; 
            _canExecuteNextTask = true;
            _isReloadDataSources = false;
        }

        public bool IsRunning
        {
            get { return this._isRunning; }
        }

        public AgentScheduler Scheduler
        {
            get { return _scheduler; }
        }

        public string SchedulerFileName
        {
            get
            {
                lock (_lockObject)
                {
                    return _schedulerFileName;
                }
            }
            set
            {
                lock (_lockObject)
                {
                    _schedulerFileName = value;
                }
            }
        }

        public string ExecutableFileName
        {
            get
            {
                lock (_lockObject)
                {
                    return _executableFileName;
                }
            }
            set
            {
                lock (_lockObject)
                {
                    _executableFileName = value;
                }
            }
        }

        public string DataPath
        {
            get
            {
                lock (_lockObject)
                {
                    return _dataPath;
                }
            }
            set
            {
                lock (_lockObject)
                {
                    _dataPath = value;
                }
            }
        }

        public string TempDataPath
        {
            get
            {
                lock (_lockObject)
                {
                    return _tempDataPath;
                }
            }
            set
            {
                lock (_lockObject)
                {
                    _tempDataPath = value;
                }
            }
        }

        public bool IsReloadDataSources
        {
            get
            {
                lock (_lockObject)
                {
                    return _isReloadDataSources;
                }
            }
            set
            {
                lock (_lockObject)
                {
                    _isReloadDataSources = value;
                }
            }
        }

        /// <summary>
        /// Sets the status to Idle before starting the threads, so a status raised by the workers
        /// comes after it.
        /// </summary>
        public void Start()
        {
            this._isRunning = true;
            DoOnStatusChanged(Localizer.Status.Idle);
            StartLoadData();
            StartExecuteTasks();
        }

        /// <summary>
        /// Only clears flags and raises the stopped status. A running task is cancelled by the
        /// execution loop, and both loops exit after their current sleep.
        /// </summary>
        public void Stop()
        {
            this._isRunning = false;
            DoOnStatusChanged(Localizer.Status.AgentStopped);
            StopLoadData();
            StopExecuteTasks();
        }

        public void StartLoadData()
        {
            this._doDataLoading = true;
            this._loadThread = new Thread(DataLoaderWorker);
            this._loadThread.Name = Localizer.Status.DataLoading;
            this._loadThread.IsBackground = true;
            this._loadThread.Start();
        }

        public void StopLoadData()
        {
            this._doDataLoading = false;
        }

        public void StartExecuteTasks()
        {
            this._doTaskExecute = true;
            this._executeTread = new Thread(TaskExecutionWorker);
            this._executeTread.Name = Localizer.Status.TaskExecution;
            this._executeTread.IsBackground = true;
            this._executeTread.Start();
        }

        public void StopExecuteTasks()
        {
            this._doTaskExecute = false;
        }

        /// <summary>
        /// A missing file leaves the previously loaded scheduler data in place.
        /// </summary>
        public void LoadScheduler()
        {
            if (File.Exists(SchedulerFileName))
                this._scheduler.Load(this.SchedulerFileName);
        }

        public void SetSchedulerFileName(string fileName)
        {
            this.SchedulerFileName = fileName;
        }

        public void SetExecutableFileName(string fileName)
        {
            this.ExecutableFileName = fileName;
        }

        /// <summary>
        /// Loads immediately, then once a minute while _doDataLoading stays true.
        /// </summary>
        private void DataLoaderWorker()
        {
            while (_doDataLoading)
            {
                LoadScheduler();
                Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// Runs at most one task at a time. _canExecuteNextTask is false from the pick until the
        /// child has exited and the scheduler is reloaded.
        /// </summary>
        private void TaskExecutionWorker()
        {
            while (_doTaskExecute)
            {
                if (_canExecuteNextTask)
                {
                    var taskId = 0;
                    taskId = Scheduler.GetTaskIdToExecute();
                    // A negative id means no task is due on this pass.
                    if (taskId >= 0)
                    {
                        _canExecuteNextTask = false;
                        DoOnStatusChanged(string.Format(Localizer.Status.ExecutingTask, taskId));
                        var task = Scheduler.GetTaskById(taskId.ToString());
                        // Invokes OnInitDataGrid directly, so that callback must be set before a
                        // task is picked.
                        InitDataGrid(task);

                        // Example: tasks file C:\s\t.xml, id 3, data D:\data, temp D:\tmp and
                        // reload on give "C:\s\t.xml" 3 "D:\data" "D:\tmp" /r, with each path
                        // quoted by QuoteArgument.
                        var proc = ExecutionHelper.RunProcess(ExecutableFileName,
                            QuoteArgument(SchedulerFileName) + " " + taskId + " " + QuoteArgument(DataPath) + " " + QuoteArgument(TempDataPath) + (IsReloadDataSources ? " /r" : string.Empty));
                        
                        proc.OutputDataReceived += Process_OutputDataReceived;
                        // The server exists before the child starts so the child can connect to
                        // it. It is disposed once the task's result is reported.
                        using (var serverStageInfo = new DmeAgentServer())
                        {
                            var processCancelled = false;
                            proc.Start();
                            proc.BeginOutputReadLine();

                            // Waits until the child connects or exits, whichever comes first.
                            var connectThread = new Thread(() =>
                            {
                                try
                                {
                                    serverStageInfo.WaitForConnection();
                                }
                                catch (Exception)
                                {
                                }
                            });
                            connectThread.IsBackground = true;
                            connectThread.Start();
                            // Polls every 100 ms, so a child that exits without connecting does
                            // not leave this loop waiting forever.
                            while (!connectThread.Join(100) && !proc.HasExited)
                            {
                            }

                            // The cancel command is posted at most once, as soon as
                            // StopExecuteTasks or Stop clears _doTaskExecute while the child is
                            // still running.
                            while (!proc.HasExited)
                            {
                                if (!_doTaskExecute && !processCancelled)
                                {
                                    processCancelled = true;
                                    serverStageInfo.PostCancelCommand();
                                }
                            }
                            // Waits for the end of the asynchronous output too, so the last lines
                            // are logged before the handler is removed.
                            proc.WaitForExit();
                            proc.OutputDataReceived -= Process_OutputDataReceived;
                            // The exit code is read before Close, which releases the process
                            // information.
                            var exeCutionResult = proc.ExitCode;
                            proc.Close();
                            // 0 is reported as success, 100 as a user cancel and 102 as warnings.
                            // Any other code is reported as an error together with the task id and
                            // the code.
                            switch (exeCutionResult)
                            {
                                case 0:
                                    DoOnStatusChanged(string.Format(Localizer.Status.TaskExecutedSuccessfully, taskId));
                                    break;
                                case 100:
                                    DoOnStatusChanged("User cancelled!");
                                    break;
                                case 102:
                                    DoOnStatusChanged("Processed with warnings");
                                    break;
                                default:
                                    DoOnStatusChanged(string.Format(Localizer.Status.TaskExecutedWithError, taskId, exeCutionResult));
                                    break;
                            }
                        }
                        // Reloads so the next pick works from the scheduler file as it stands
                        // after the task.
                        LoadScheduler();
                        _canExecuteNextTask = true;
                    }
                }
                // Waits 60 seconds on every pass, whether or not a task ran. The outcome status
                // therefore stays visible for about a minute before Idle replaces it.
                Thread.Sleep(60000);
                DoOnStatusChanged(Localizer.Status.Idle);
            }
        }

        /// <summary>
        /// Quotes one argument by the Windows command-line rules. Backslashes stay literal unless
        /// they precede a quote; before an embedded quote they are doubled and one more is added.
        /// Trailing backslashes are doubled because the closing quote follows. Examples: D:\tmp\
        /// becomes "D:\tmp\\", a"b becomes "a\"b", and null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var builder = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                builder.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                builder.Append(c);
                backslashes = 0;
            }
            builder.Append('\\', backslashes * 2);
            return builder.Append('"').ToString();
        }

        private void InitDataGrid(ProjectTask task)
        {
            OnInitDataGrid.Invoke(task);
        }

        /// <summary>
        /// Kills any tracked process, waits up to 2 seconds for it to end, closes it and then
        /// tracks the given one. All of this happens under the lock.
        /// </summary>
        public void ResetRunningTask(Process process)
        {
            lock (_lockObject)
            {
                if (_runningProcess != null)
                {
                    _runningProcess.Kill();
                    _runningProcess.WaitForExit(2000);
                    _runningProcess.Close();
                    _runningProcess = null;
                }
                _runningProcess = process;
            }
        }

        /// <summary>
        /// Null or empty lines are skipped; the last event of a stream carries null data.
        /// </summary>
        private void Process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
            {
                DoOnMessageReceived(e.Data);
            }
        }
    }
}
