/*
 * Runs tasks one at a time on a worker thread, taking them from a queue that every engine instance
 * shares. BeginTask matches the exact runtime type of a data object to a task type that was found
 * by scanning assemblies for attributes. It wraps the task and its data in a ProcessingItem with a
 * fresh handler and enqueues it, starting a worker thread if none is alive. ThreadRoutine drains
 * the queue and runs each task while forwarding its state changes with the name and handler filled
 * in. After each run it invokes the callback methods registered under the task's name. Between
 * StartTaskGroup and AcceptTaskGroup, BeginTask collects items into one TaskGroup, which then
 * enters the queue as a single item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using VelviNex.Engine.Attributes;
using VelviNex.Engine.EventArguments;
using VelviNex.Engine.Exceptions;
using VelviNex.Engine.Helpers;
using VelviNex.Engine.Tasks;
using log4net;

// ReSharper disable once CheckNamespace
namespace VelviNex.Engine
{
    /// <summary>
    /// Callbacks declared as instance methods run only on engines that are instances of their
    /// declaring type (see OnFinish).
    /// </summary>
    public abstract class BaseEngine
    {
        #region Constructors

        /// <summary>
        /// Task registrations are built before callbacks, and both scans read the disk again
        /// through GetAssemblyNames. The thread created here is never started; BeginTask sees that
        /// it is not alive and replaces it with a started one.
        /// </summary>
        protected BaseEngine()
        {
            _thread = new Thread(ThreadRoutine);
            AddTasks();
            AddEngineTasksCallBacks();
        }

        #endregion

        #region Fields

        private static readonly ILog Log = LogManager.GetLogger(typeof (BaseEngine));
        private static readonly ILog PerformanceLog = LogManager.GetLogger(@"PerformanceLogger");
        private Thread _thread;
        /// <summary>
        /// Per-instance registrations that join a data type to a task type by registered task name;
        /// filled only while the constructor runs.
        /// </summary>
        private readonly List<TaskRegistration> _registeredTasks = new List<TaskRegistration>();
        /// <summary>
        /// Static, so all engine instances enqueue into and drain the same queue; it also serves as
        /// the lock for enqueueing, dequeueing and enumerating.
        /// </summary>
        private static readonly ProcessingItemQueue ProcessingQueue = new ProcessingItemQueue();
        /// <summary>
        /// Maps a registered task name to the callback methods marked for it; one method can appear
        /// under several names.
        /// </summary>
        private Dictionary<string, List<MethodInfo>> _callbacks;
        private EngineState _state;
        private static readonly object _lock = new object();
        /// <summary>Static like the queue, so no two engines hand out the same handler.</summary>
        private static long _idSeed;
        /// <summary>
        /// Item the worker is running; set and cleared only by ThreadRoutine, and read from other
        /// threads by the cancel and descriptor methods.
        /// </summary>
        private ProcessingItem _currentItem;
        private EventHandler<TaskStateChangedEventArgs> _currentTaskStateChanged;
        private EventHandler _engineStateChanged;
        private EventHandler _taskEnqueued;
        /// <summary>
        /// Open task group; while it is non-null, BeginTask adds new items to this group instead of
        /// the shared queue.
        /// </summary>
        private ProcessingItem _groupInitiator;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised for state and progress changes of the running task, with TaskName and Handler
        /// filled in; a Cancel on the running task raises it on the cancelling thread.
        /// </summary>
        public event EventHandler<TaskStateChangedEventArgs> CurrentTaskStateChanged
        {
            // Lock-free subscribe: combine onto the handler just read and publish with
            // CompareExchange; if another thread changed the field in between, retry with the
            // value it returned, so no subscription is lost.
            add
            {
                EventHandler<TaskStateChangedEventArgs> handler = _currentTaskStateChanged;
                EventHandler<TaskStateChangedEventArgs> assumed;

                do
                {
                    assumed = handler;
                    var newHandler = (EventHandler<TaskStateChangedEventArgs>) Delegate.Combine(assumed, value);
                    handler = Interlocked.CompareExchange(ref _currentTaskStateChanged, newHandler, assumed);
                } while (handler != assumed);
            }
            // Same retry loop as add, removing instead of combining.
            remove
            {
                EventHandler<TaskStateChangedEventArgs> handler = _currentTaskStateChanged;
                EventHandler<TaskStateChangedEventArgs> assumed;

                do
                {
                    assumed = handler;
                    var newHandler = (EventHandler<TaskStateChangedEventArgs>) Delegate.Remove(assumed, value);
                    handler = Interlocked.CompareExchange(ref _currentTaskStateChanged, newHandler, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap add and remove loops as CurrentTaskStateChanged.
        /// </summary>
        public event EventHandler EngineStateChanged
        {
            add
            {
                EventHandler handler = _engineStateChanged;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    var newHandler = (EventHandler) Delegate.Combine(assumed, value);
                    handler = Interlocked.CompareExchange(ref _engineStateChanged, newHandler, assumed);
                } while (handler != assumed);
            }
            remove
            {
                EventHandler handler = _engineStateChanged;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    var newHandler = (EventHandler) Delegate.Remove(assumed, value);
                    handler = Interlocked.CompareExchange(ref _engineStateChanged, newHandler, assumed);
                } while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised after an item enters the shared queue, on the caller's thread; items added to an
        /// open group do not raise it.
        /// </summary>
        public event EventHandler TaskEnqueued
        {
            add
            {
                EventHandler handler = _taskEnqueued;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    var newHandler = (EventHandler) Delegate.Combine(assumed, value);
                    handler = Interlocked.CompareExchange(ref _taskEnqueued, newHandler, assumed);
                } while (handler != assumed);
            }
            remove
            {
                EventHandler handler = _taskEnqueued;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    var newHandler = (EventHandler) Delegate.Remove(assumed, value);
                    handler = Interlocked.CompareExchange(ref _taskEnqueued, newHandler, assumed);
                } while (handler != assumed);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The setter raises EngineStateChanged only on a real change; ThreadRoutine sets IsBusy
        /// when it starts and Awaiting when it finds the queue empty, so handlers run on the worker
        /// thread.
        /// </summary>
        public EngineState State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    _engineStateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the new item's handler, the open group's handler while a group is being built,
        /// or long.MinValue when no registration has exactly this runtime type (a derived type does
        /// not match). Null data throws before any lookup.
        /// </summary>
        public long BeginTask(object data)
        {
            if (data == null)
                throw new NullReferenceException("Data object can't be null");

            var item = ProduseTask(data);

            if (item == null)
            {
                Log.Error($"An sutable task for {data.GetType()} is not found");
                return long.MinValue;
            }

            return BeginTask(item);
        }

        /// <summary>
        /// Cancelling only marks a task: a queued item stays in the queue and ThreadRoutine drops
        /// it when dequeued, while nothing here stops a running task's Execute.
        /// </summary>
        public void CancelTask(long handler)
        {
            // Read once: the worker may clear the current item between the check and the cancel.
            var currentItem = CurrentItem;
            if (currentItem != null && currentItem.Handler == handler)
            {
                currentItem.Task.Cancel();
                return;
            }

            // Items held inside a queued group are not scanned here; cancelling the group's
            // handler reaches them through TaskGroup.Cancel.
            lock (ProcessingQueue)
            {
                foreach (var item in ProcessingQueue)
                {
                    if (item.Handler == handler)
                        item.Task.Cancel();
                }
            }
        }

        /// <summary>
        /// Unlike the handler overload, this one does not stop after the running item; it also
        /// marks every queued item with the same registered name.
        /// </summary>
        public void CancelTask(string taskName)
        {
            var currentItem = CurrentItem;
            if (currentItem != null && currentItem.Name == taskName)
            {
                CancelTask(currentItem.Handler);
            }

            lock (ProcessingQueue)
            {
                foreach (var item in ProcessingQueue)
                {
                    // Enters the ProcessingQueue lock again inside CancelTask(long); Monitor locks
                    // are reentrant on the same thread, so this does not deadlock.
                    if (item.Name == taskName)
                        CancelTask(item.Handler);
                }
            }
        }

        /// <summary>
        /// Opens a group; only one may be open at a time, and a second call throws. The group name
        /// serves as both the item name and the string data the group task receives, and the
        /// handler is taken now, so items added later return it.
        /// </summary>
        internal void StartTaskGroup<TTaskGroup>(string e)
            where TTaskGroup : TaskGroup
        {
            if (_groupInitiator != null)
                throw new EngineException("Invalid processing pipeline state",
                    "Can't initiate task group by another task group");

            // Only TaskGroupWithResults itself gets that type; any other TTaskGroup, derived ones
            // included, yields a plain TaskGroup.
            if (typeof (TTaskGroup) == typeof (TaskGroupWithResults))
                _groupInitiator = new ProcessingItem(new TaskGroupWithResults(), e, e, GetNextHandler());
            else
                _groupInitiator = new ProcessingItem(new TaskGroup(), e, e, GetNextHandler());
        }

        internal void EndTaskGroup()
        {
            _groupInitiator = null;
        }

        /// <summary>
        /// Passes null as the group initiator so the group item goes to the shared queue rather
        /// than into itself, then closes the group. With no group open the item is null, BeginTask
        /// returns 0 and 0 comes back.
        /// </summary>
        public long AcceptTaskGroup()
        {
            var handler = BeginTask(_groupInitiator, null);
            EndTaskGroup();
            return handler;
        }

        /// <summary>
        /// Typical use: using (engine.TaskGroupInitiator&lt;TaskGroup&gt;("g")) {
        /// engine.BeginTask(a); engine.BeginTask(b); engine.AcceptTaskGroup(); }. Disposing only
        /// closes the group, so a group never passed to AcceptTaskGroup is dropped without running.
        /// </summary>
        public IDisposable TaskGroupInitiator<TTaskGroup>(string groupName) where TTaskGroup : TaskGroup
        {
            return new TaskGroupScope<TTaskGroup>(this, groupName);
        }

        /// <summary>
        /// Returns list of tasks IDs and names in processing queue and one that is processing now (if has)
        /// </summary>
        public IEnumerable<TaskDescriptor> GetTaskDescriptors()
        {
            // Built under the queue lock as a snapshot: the running item first, then queued items
            // in run order. Members of a group appear only as the group itself.
            lock (ProcessingQueue)
            {
                var list = new List<TaskDescriptor>();

                if (CurrentItem != null)
                    list.Add(new TaskDescriptor(CurrentItem.Name, CurrentItem.Handler));

                foreach (var item in ProcessingQueue)
                    list.Add(new TaskDescriptor(item.Name, item.Handler));

                return list;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Entry for items made by ProduseTask: they go into the open group if there is one.
        /// </summary>
        private long BeginTask(ProcessingItem item)
        {
            return BeginTask(item, _groupInitiator);
        }

        /// <summary>
        /// The explicit groupInitiator lets AcceptTaskGroup bypass the open group; the other caller
        /// passes _groupInitiator.
        /// </summary>
        private long BeginTask(ProcessingItem item, ProcessingItem groupInitiator)
        {
            if (item == null)
                return 0;

            // Group members neither start a thread nor raise TaskEnqueued; the caller gets the
            // group's handler, so cancelling that handler covers the whole group.
            if (groupInitiator != null)
            {
                var group = (TaskGroup) groupInitiator.Task;
                group.ProcessingGroup.EnqueueItem(item);
                return _groupInitiator.Handler;
            }

            // Enqueued under the queue lock, so a worker that has just found the queue empty has
            // also dropped its thread and a new one is started for this item.
            lock (ProcessingQueue)
            {
                ProcessingQueue.EnqueueItem(item);

                Log.DebugFormat("Adding '{0}' to processing queue", item.Name);

                // The new worker copies the caller's culture and UI culture, so formatting inside
                // tasks follows the thread that enqueued the item.
                if (_thread == null || !_thread.IsAlive)
                {
                    _thread = new Thread(ThreadRoutine)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    };
                    _thread.Start();
                }
            }

            // Raised after the lock is released, on the caller's thread.
            OnTaskEnqueued(EventArgs.Empty);

            return item.Handler;
        }

        /// <summary>
        /// Handlers count up from 0 across all engine instances, e.g. 0, 1, 2.
        /// </summary>
        private long GetNextHandler()
        {
            lock (_lock)
                return _idSeed++;
        }

        private ProcessingItem CurrentItem
        {
            get { return _currentItem; }
        }

        private void SetCurrentItem(ProcessingItem value)
        {
            _currentItem = value;
        }

        /// <summary>
        /// Picks the first registration whose ExpectedData equals the data's exact type and creates
        /// the task through its parameterless constructor, so each call gets a new task instance. A
        /// registration whose task half was never found makes GetAssembly throw on null; that, like
        /// any failure here, is logged and returns null.
        /// </summary>
        private ProcessingItem ProduseTask(object data)
        {
            try
            {
                var registeredTask = _registeredTasks.Find(t => t.ExpectedData == data.GetType());

                if (registeredTask == null)
                    return null;

                var task = Assembly.GetAssembly(registeredTask.Task)
                    .CreateInstance(registeredTask.Task.FullName) as BaseTask;

                return new ProcessingItem(task, data, registeredTask.RegisteredName, GetNextHandler());
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Loops until it finds the shared queue empty under the lock; setting Awaiting and
        /// clearing _thread inside that same lock pairs with the enqueue in BeginTask.
        /// </summary>
        private void ThreadRoutine()
        {
            State = EngineState.IsBusy;
            while (true)
            {
                lock (ProcessingQueue)
                {
                    if (ProcessingQueue.Count == 0)
                    {
                        State = EngineState.Awaiting;
                        _thread = null;
                        break;
                    }
                    SetCurrentItem(ProcessingQueue.Dequeue());
                }

                try
                {
                    using (new PerformanceMeter($"Performance of '{CurrentItem.Name}'", PerformanceLog))
                    {
                        // An item cancelled while queued is dropped here; continue still leaves
                        // the using block, so its meter logs a near-zero time.
                        if (CurrentItem.Task.CancelationPending)
                        {
                            SetCurrentItem(null);
                            continue;
                        }

                        // Subscribed only while the task runs, so events it raised while queued,
                        // such as Awaiting or Canceling, never reach CurrentTaskStateChanged.
                        CurrentItem.Task.StateChanged += OnCurrentTaskStateChanged;
                        Log.DebugFormat("Starting '{0}'", CurrentItem.Name);
                        var result = CurrentItem.Task.Execute(CurrentItem.Data);
                        Log.DebugFormat("Finish '{0}'", CurrentItem.Name);
                        // Callbacks run on this worker thread before the next item is dequeued,
                        // while CurrentItem still points at this item, which OnFinish reads.
                        OnFinish(CurrentItem.Name, result);
                        CurrentItem.Task.StateChanged -= OnCurrentTaskStateChanged;
                    }
                }
                catch (Exception ex)
                {
                    // An exception from Execute or from a callback is logged, and the loop moves
                    // on to the next item.
                    Log.Error(ex);
                }

                SetCurrentItem(null);
            }
        }

        /// <summary>
        /// Writes the current item's name and handler into the task's own args object and forwards
        /// that object with the task as sender.
        /// </summary>
        private void OnCurrentTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            e.TaskName = CurrentItem.Name;
            e.Handler = CurrentItem.Handler;

            _currentTaskStateChanged?.Invoke(sender, e);
        }

        private void OnTaskEnqueued(EventArgs e)
        {
            _taskEnqueued?.Invoke(this, e);
        }

        /// <summary>
        /// Does nothing when no callback is registered for the name. Each callback receives the
        /// result as its single argument; an exception from Invoke reaches ThreadRoutine, which
        /// logs it and skips this item's remaining callbacks.
        /// </summary>
        private void OnFinish(string name, TaskWorkResult result)
        {
            if (!_callbacks.ContainsKey(name))
                return;

            result.TaskName = CurrentItem.Name;

            // MethodInfo.Invoke ignores the target for static methods. Instance methods of another
            // engine type cannot take this engine as target, so they are skipped.
            foreach (var _callback in _callbacks[name])
                if (_callback.IsStatic || _callback.DeclaringType.IsInstanceOfType(this))
                    _callback.Invoke(this, new object[] {result});
        }

        /// <summary>
        /// Each assembly is loaded, and each type registered, inside its own try, so a failing
        /// assembly or type is logged and skipped without stopping the rest.
        /// </summary>
        private void AddTasks()
        {
            foreach (var assemblyName in GetAssemblyNames())
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(assemblyName);
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    continue;
                }
                foreach (var type in LoadableTypes(assembly))
                {
                    try
                    {
                        AddTaskDataTypeAsRegisteredTask(type);
                        AddTaskTypeAsRegisteredTask(type);
                    }
                    catch (Exception e)
                    {
                        Log.Error(e);
                    }
                }
            }
        }

        /// <summary>
        /// The types of an assembly that can be loaded. Under Mono an assembly that also holds WPF
        /// types, which Mono lacks, throws on GetTypes; its other types are still used. A type
        /// derived from such a type, or with a method whose signature names one, is listed all the
        /// same but throws when its methods or their attributes are read: it is left out too.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null && MethodsLoad(t));
            }
        }

        /// <summary>
        /// Reading the attributes of every public method forces the types in their signatures to
        /// load; false marks a type that LoadableTypes leaves out.
        /// </summary>
        private static bool MethodsLoad(Type type)
        {
            try
            {
                foreach (var method in type.GetMethods())
                    method.GetCustomAttributes(true);
                return true;
            }
            catch (TypeLoadException)
            {
                return false;
            }
            catch (IOException)
            {
                // A method whose signature names a type of an assembly that cannot be found.
                return false;
            }
        }

        /// <summary>
        /// Registrations are joined by task name whatever order the types are met in. If a data
        /// type and a task type both carry TaskName "Import", whichever comes first creates the
        /// registration and the other fills in its missing half. Only the first attribute counts,
        /// and a later type with the same name replaces the earlier one.
        /// </summary>
        private void AddTaskTypeAsRegisteredTask(Type type)
        {
            var attributes = type.GetCustomAttributes(typeof (EngineTaskAttribute), false);

            if (attributes == null || attributes.Length == 0)
                return;

            var attribute = (EngineTaskAttribute) attributes[0];

            var task = _registeredTasks.Find(t => t.RegisteredName == attribute.TaskName);

            if (task != null)
                task.Task = type;
            else
                _registeredTasks.Add(new TaskRegistration(null, type, attribute.TaskName));
        }

        /// <summary>
        /// Mirror of AddTaskTypeAsRegisteredTask for the data half; a data type with no matching
        /// task type leaves Task null, which ProduseTask later logs as a failure.
        /// </summary>
        private void AddTaskDataTypeAsRegisteredTask(Type type)
        {
            var attributes = type.GetCustomAttributes(typeof (EngineTaskDataAttribute), false);

            if (attributes == null || attributes.Length == 0)
                return;

            var attribute = (EngineTaskDataAttribute) attributes[0];

            var task = _registeredTasks.Find(t => t.RegisteredName == attribute.TaskName);

            if (task != null)
                task.ExpectedData = type;
            else
                _registeredTasks.Add(new TaskRegistration(type, null, attribute.TaskName));
        }

        /// <summary>
        /// The whole scan sits in one try, so an exception stops it and only the callbacks found so
        /// far are kept; _callbacks is created first, so OnFinish finds a dictionary even then.
        /// </summary>
        private void AddEngineTasksCallBacks()
        {
            try
            {
                _callbacks = new Dictionary<string, List<MethodInfo>>();

                foreach (var assemblyName in GetAssemblyNames())
                {
                    // LoadFrom, as AddTasks uses, gives the assembly already loaded, so a callback
                    // declared on this engine's own type can take this engine as its target.
                    var assembly = Assembly.LoadFrom(assemblyName);

                    foreach (var type in LoadableTypes(assembly))
                    {
                        // Only public methods are scanned, and attributes are read with inherit
                        // set to true.
                        foreach (var method in type.GetMethods())
                        {
                            var attributes =
                                method.GetCustomAttributes(typeof (EngineTaskCallBackMethodAttribute), true) as
                                    EngineTaskCallBackMethodAttribute[];

                            if (attributes == null || attributes.Length == 0)
                                continue;

                            foreach (var attribute in attributes)
                            {
                                if (!_callbacks.ContainsKey(attribute.TaskName))
                                    _callbacks.Add(attribute.TaskName, new List<MethodInfo> {method});
                                else
                                    _callbacks[attribute.TaskName].Add(method);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        ///     Getting names list of libraries with the same runtime version as executing assembly that reference it
        /// </summary>
        private IEnumerable<string> GetAssemblyNames()
        {
            var assemblies = new List<string>();
            var allAssemblies = new List<string>();

            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var velviNexBaseName = Assembly.GetExecutingAssembly().FullName;

            // Location yielding no directory ends the scan with an empty list.
            if (path == null)
                return assemblies;

            assemblies.AddRange(Directory.GetFiles(path, @"*.exe", SearchOption.AllDirectories));
            assemblies.AddRange(Directory.GetFiles(path, @"*.dll", SearchOption.AllDirectories));

            foreach (var assemblyFile in assemblies)
            {
                try
                {
                    var assembly = Assembly.ReflectionOnlyLoadFrom(assemblyFile);

                    var imageRuntimeVersion = assembly.ImageRuntimeVersion;
                    if (imageRuntimeVersion != Assembly.GetExecutingAssembly().ImageRuntimeVersion)
                        continue;

                    var refs = assembly.GetReferencedAssemblies();
                    foreach (var t in refs)
                    {
                        if (t.FullName != velviNexBaseName)
                            continue;

                        allAssemblies.Add(assemblyFile);
                        break;
                    }
                }
                catch (BadImageFormatException bfe)
                {
                    // Files that are not .NET assemblies throw BadImageFormatException, which is
                    // logged only at debug level.
                    Log.Debug(bfe);
                }
                catch (Exception e)
                {
                    Log.Error(e);
                }
            }
            return allAssemblies;
        }

        #endregion

        /// <summary>
        /// Opens a group when constructed and closes it when disposed; it never enqueues the group,
        /// which is AcceptTaskGroup's job.
        /// </summary>
        private sealed class TaskGroupScope<TTaskGroup> : IDisposable
            where TTaskGroup : TaskGroup
        {
            private BaseEngine Engine { get; set; }

            public TaskGroupScope(BaseEngine engine, string groupName)
            {
                Engine = engine;
                Engine.StartTaskGroup<TTaskGroup>(groupName);
            }

            void IDisposable.Dispose()
            {
                Engine.EndTaskGroup();
            }
        }

        /// <summary>
        /// One registration per task name; ExpectedData or Task stays null until the type carrying
        /// the other attribute has been found.
        /// </summary>
        private sealed class TaskRegistration
        {
            public TaskRegistration(Type expectedData, Type task, string registeredName)
            {
                ExpectedData = expectedData;
                Task = task;
                RegisteredName = registeredName;
            }

            public Type ExpectedData { get;  set; }
            public Type Task { get;  set; }
            public string RegisteredName { get; private set; }
        }
    }
}
