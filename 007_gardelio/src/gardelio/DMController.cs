/*
 * Forwards requests from the GUI to one shared engine and turns the engine's task-finished
 * notifications back into static events for the GUI. Starting a preview or profiling first raises
 * a "before" event, then hands the work to the engine. When the engine reports a finished task,
 * engine_TaskFinished switches on the result's task name and raises the matching "after" events.
 * The only shared state is the engine, created and wired to that handler on first access to
 * Engine. A result whose task name matches no case raises no event.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using VelviNex.Engine.Tasks;
using VelviNex.ProcessingEngine.EventArgs;
using gardelio.Data;
using gardelio.DataProfileGUI;
using gardelio.DataSources.UtilityClasses;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.ProcessingEngine;
using gardelio.ProcessingEngine.EventArgs;
using gardelio.ProcessingEngine.TaskResults;
using log4net;

namespace gardelio
{
    /// <summary>
    /// Class which handles user input from Gui and performs appropriate actions
    /// via bridge class called VelviNexEngine
    /// </summary>
    public static class DMController
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DMController));
        /// <summary>
        /// Backing field for Engine; it stays null until the property is first read.
        /// </summary>
        private static VelviNexEngine _engine;

        public static event EventHandler DataExported;

        public static event EventHandler<DataSourceProfiledEventArgs> ProfileCreated;

        public static event EventHandler PreviewCreating;
        public static event EventHandler PreviewCreated;

        public static event EventHandler BeforeProfileCreating;
        public static event EventHandler AfterProfileCreated;
        public static event EventHandler<DataSourcesRefreshedEventArgs> DataSourcesRefreshed;

        public static VelviNexEngine Engine
        {
            get
            {
                // The TaskFinished subscription happens only in this branch, so each created
                // engine is wired exactly once. Code reaching the engine through Engine rather
                // than the field always gets a wired instance.
                if (_engine == null)
                {
                    _engine = new VelviNexEngine();
                    _engine.TaskFinished += engine_TaskFinished;
                }
                return _engine;
            }
        }

        public static void Create()
        {
        }

        public static void Export(SourceDb dbType, string connectionString, string tableName)
        {
            Engine.Export(dbType, connectionString, tableName);
        }

        public static void RunPreview(FinalExport finalExport)
        {
            // Raised before the work starts, with a null sender because the class is static. The
            // matching PreviewCreated is raised later from engine_TaskFinished under the "Running
            // preview" case.
            OnPreviewCreating(null, EventArgs.Empty);
            Engine.RunPreview(finalExport);
        }

        public static void RunProfiling(DataSourceInfo dataSourceInfo, DataProfilerWrapperGui profiler)
        {
            // The paired AfterProfileCreated is raised from engine_TaskFinished when a "Running
            // profiling" result arrives.
            OnBeforeProfileCreating(null, System.EventArgs.Empty);
            Engine.RunProfiling(dataSourceInfo, profiler);
        }

        public static void RunMassProfiling(Dictionary<DataSourceInfo, DataProfilerWrapperGui> dataSourceProfilerDict)
        {
            OnBeforeProfileCreating(null, System.EventArgs.Empty);
            // The group name is the same string as a case label in engine_TaskFinished, where the
            // group's result is expected as an aggregate of per-source profiling results.
            using (Engine.TaskGroupInitiator<TaskGroupWithResults>("Running mass profiling"))
            {
                // Queues one profiling run per key with its paired profiler; an empty dictionary
                // queues none, but the group is still accepted.
                foreach (var dataSourceInfo in dataSourceProfilerDict.Keys)
                {
                    Engine.RunProfiling(dataSourceInfo, dataSourceProfilerDict[dataSourceInfo]);
                }
                // Accepted only after every run is queued and before the using block disposes the
                // group.
                Engine.AcceptTaskGroup();
            }
        }

        public static void ImportMultipleSources(List<ReaderConfiguration> sourceConfigurations, List<DataSourceInfoOrError> sourcesOrErrors)
        {
            Engine.ImportMultipleSources(sourceConfigurations, sourcesOrErrors);
        }

        public static void RefreshProjectSources(string dataPath, string uncompleteDataPath, SynchronizationContext context, IList<DataSourceInfoCore> dataSources)
        {
            Engine.RefreshProjectSources(dataPath, uncompleteDataPath, context, dataSources);
        }

        public static void OnDataExported(object sender)
        {
            // Copying the delegate to a local first means a subscriber leaving between the null
            // check and the call cannot cause a null invoke. The other On* methods follow the same
            // pattern.
            var handler = DataExported;
            handler?.Invoke(sender, EventArgs.Empty);
        }

        public static void OnProfileCreated(object sender, DataSourceProfiledEventArgs ea)
        {
            var handler = ProfileCreated;
            handler?.Invoke(sender, ea);
        }

        public static void OnPreviewCreated(object sender, EventArgs e)
        {
            var handler = PreviewCreated;
            handler?.Invoke(sender, e);
        }

        public static void OnPreviewCreating(object sender, EventArgs e)
        {
            var handler = PreviewCreating;
            handler?.Invoke(sender, e);
        }


        public static void OnBeforeProfileCreating(object sender, System.EventArgs e)
        {
            var handler = BeforeProfileCreating;
            handler?.Invoke(sender, e);
        }

        public static void OnAfterProfileCreated(object sender, System.EventArgs e)
        {
            var handler = AfterProfileCreated;
            handler?.Invoke(sender, e);
        }

        private static void OnDataSourcesRefreshed(object sender, DataSourcesRefreshedEventArgs dataSourcesRefreshedEventArgs)
        {
            var handler = DataSourcesRefreshed;
            handler?.Invoke(sender, dataSourcesRefreshedEventArgs);
        }

        /// <summary>
        /// Runs on the engine's notification, and the sender is passed through unchanged to every
        /// event raised here.
        /// </summary>
        private static void engine_TaskFinished(object sender, TaskFinishedEventArgs e)
        {
            switch (e.Result.TaskName)
            {
                // Only signals completion; no detail of the exported data is passed on.
                case "Processing export":
                    OnDataExported(sender);
                    break;
                case "Running profiling":
                    // If the result is not a ProfilingTaskWorkResult, no event is raised, not even
                    // AfterProfileCreated.
                    var castResult = e.Result as ProfilingTaskWorkResult;
                    if (castResult == null)
                    {
                        break;
                    }
                    DataSourceProfiledEventArgs ea =
                    new DataSourceProfiledEventArgs
                    {
                        DataSourceInfo = castResult.DataSourceInfo,
                        DataProfilerWrapper = castResult.DataProfilerWrapper,
                        TaskName = castResult.TaskName,
                        TaskState = castResult.TaskState
                    };
                    OnProfileCreated(sender, ea);
                    // Here the after-event receives the same populated args as ProfileCreated,
                    // while the mass case passes EventArgs.Empty. Handlers needing the source
                    // should read it from ProfileCreated.
                    OnAfterProfileCreated(sender, ea);
                    break;
                case "Running mass profiling":
                    var aggregateTaskWorkResult = e.Result as AggregateTaskWorkResult;
                    if (aggregateTaskWorkResult != null)
                    {
                        // Entries that are not ProfilingTaskWorkResult are skipped silently. For
                        // example, an aggregate of three profiling results raises ProfileCreated
                        // three times, then AfterProfileCreated once after the loop.
                        foreach (var result in aggregateTaskWorkResult.Results)
                        {
                            var profilingTaskWorkResult = result as ProfilingTaskWorkResult;
                            if (profilingTaskWorkResult != null)
                            {
                                DataSourceProfiledEventArgs profiledEvent =
                                new DataSourceProfiledEventArgs
                                {
                                    DataSourceInfo = profilingTaskWorkResult.DataSourceInfo,
                                    DataProfilerWrapper = profilingTaskWorkResult.DataProfilerWrapper,
                                    TaskName = profilingTaskWorkResult.TaskName,
                                    TaskState = profilingTaskWorkResult.TaskState
                                };
                                OnProfileCreated(sender, profiledEvent);
                            }
                        }
                        OnAfterProfileCreated(sender, System.EventArgs.Empty);
                    }
                    else
                    {
                        // This is a reference comparison with the shared Empty result, so
                        // listeners still get the closing event. Any other non-aggregate result
                        // raises nothing.
                        if (e.Result == TaskWorkResult.Empty)
                        {
                            OnAfterProfileCreated(sender, System.EventArgs.Empty);
                        }
                    }
                    break;
                case "Running preview":
                    OnPreviewCreated(sender, System.EventArgs.Empty);
                    break;
                case "Refreshing project data sources":
                    // Only this result type carries HasErrors and Errors; for any other type,
                    // DataSourcesRefreshed is not raised.
                    var refreshDataSourcesTaskWorkResult = e.Result as RefreshDataSourcesTaskWorkResult;
                    if (refreshDataSourcesTaskWorkResult != null)
                        OnDataSourcesRefreshed(sender, new DataSourcesRefreshedEventArgs
                        {
                            HasErrors = refreshDataSourcesTaskWorkResult.HasErrors,
                            Errors = refreshDataSourcesTaskWorkResult.Errors
                        });
                    break;
            }
        }
    }
}
