/*
 * Base for tasks the engine runs: it holds the task state, a cancel flag and a progress record,
 * and raises StateChanged for every state change and progress report. SetState reports percentage
 * -1, while the progress helpers turn steps into a whole percentage and report only when it
 * changes. Derived tasks call InitProgress before stepping so the step size is set. syncLock
 * serialises state changes, cancellation and steps, and events raised from them run while it is
 * held.
 */
using System;
using VelviNex.Engine.EventArguments;

// ReSharper disable once CheckNamespace
namespace VelviNex.Engine.Tasks
{
    public abstract class BaseTask
    {
        /// <summary>
        /// Same lock-free compare-and-swap loop as the engine's events: retry until no other thread
        /// changed the handler in between.
        /// </summary>
        public event EventHandler<TaskStateChangedEventArgs> StateChanged
        {
            add
            {
                EventHandler<TaskStateChangedEventArgs> _handler =
                    stateChangedHandler;
                EventHandler<TaskStateChangedEventArgs> _assumed;

                do
                {
                    _assumed = _handler;
                    EventHandler<TaskStateChangedEventArgs> _newHandler =
                        (EventHandler<TaskStateChangedEventArgs>)
                        Delegate.Combine(_assumed, value);
                    _handler = System.Threading.Interlocked.CompareExchange<EventHandler<TaskStateChangedEventArgs>>(ref stateChangedHandler, _newHandler, _assumed);
                } while (_handler != _assumed);
            }
            remove
            {
                EventHandler<TaskStateChangedEventArgs> _handler =
                    stateChangedHandler;
                EventHandler<TaskStateChangedEventArgs> _assumed;

                do
                {
                    _assumed = _handler;
                    EventHandler<TaskStateChangedEventArgs> _newHandler =
                        (EventHandler<TaskStateChangedEventArgs>) Delegate.Remove(_assumed, value);
                    _handler = System.Threading.Interlocked.CompareExchange<EventHandler<TaskStateChangedEventArgs>>(ref stateChangedHandler, _newHandler, _assumed);
                } while (_handler != _assumed);
            }
        }

        /// <summary>
        /// Called by the engine's worker with the item's data; the result returned is passed to the
        /// callbacks registered for the task's name.
        /// </summary>
        public abstract TaskWorkResult Execute(object data);

        private TaskProgressData progressData;

        private TaskState state;

        private readonly object syncLock = new object();

        /// <summary>
        /// Не определяем косретный проогресс, а отсылаем это номер, чтобы синхронизация была выполнена в сервисе, 
        /// а не в задачах
        /// </summary>
        protected const int MarqueeProgress = 0;

        /// <summary>
        /// Running total in percent, kept as a double so fractional steps add up;
        /// lastReportedProgress holds its truncated value at the last report.
        /// </summary>
        private double accumulatedProgress;

        private int lastReportedProgress;

        /// <summary>
        /// Percent per step, 100 / stepCount, set by InitProgress.
        /// </summary>
        private double progressStep;

        private EventHandler<TaskStateChangedEventArgs> stateChangedHandler;

        private bool cancelationPending;

        internal TaskState GetState()
        {
            return state;
        }

        /// <summary>
        /// Setting the same state returns with no event. The event carries percentage -1 and the
        /// current Data, and it is raised while syncLock is held.
        /// </summary>
        internal void SetState(TaskState value)
        {
            if (value == state)
                return;
            lock (syncLock)
            {
                state = value;
                OnStateChanged(new TaskStateChangedEventArgs(-1, GetState(), Data, false));
            }
        }

        public bool CancelationPending
        {
            get { return cancelationPending; }
        }

        private void SetCancelationPending(bool value)
        {
            cancelationPending = value;
        }

        /// <summary>
        /// Created on first read, so Data never returns null; setting a different object reports
        /// progress with percentage -1.
        /// </summary>
        public TaskProgressData Data
        {
            get { return progressData ?? (progressData = new TaskProgressData()); }
            protected set
            {
                if (progressData == value)
                    return;

                progressData = value;
                ReportProgress();
            }
        }

        /// <summary>
        /// Raises Canceling first, then sets the flag under the lock; nothing here stops a running
        /// Execute, which sees the cancel only by reading CancelationPending.
        /// </summary>
        public virtual void Cancel()
        {
            SetState(TaskState.Canceling);
            lock (syncLock)
                SetCancelationPending(true);
        }

        protected void ReportProgress()
        {
            ReportProgress(-1);
        }

        /// <summary>
        /// A percentage equal to MarqueeProgress is flagged as marquee; -1 is the value that
        /// state-only reports use.
        /// </summary>
        protected void ReportProgress(int persentage)
        {
            OnStateChanged(new TaskStateChangedEventArgs(persentage, GetState(), Data,
                persentage == MarqueeProgress));
        }

        protected void OnStateChanged(TaskStateChangedEventArgs e)
        {
            stateChangedHandler?.Invoke(this, e);
        }

        protected void InitProgress(double stepCount)
        {
            InitProgress(stepCount, stepCount);
        }

        /// <summary>
        /// Example: stepCount 8 gives 12.5 percent per step; after three steps accumulatedProgress
        /// is 37.5, and 37 is reported. stepCount may differ from itemsCount when steps and counted
        /// items are not one to one.
        /// </summary>
        protected void InitProgress(double stepCount, double itemsCount)
        {
            Data.AllItemsCount = itemsCount;
            Data.ProcessedItemsCount = 0;
            accumulatedProgress = 0;
            lastReportedProgress = 0;
            progressStep = 100d/stepCount;
        }

        /// <summary>
        /// The item count stops at AllItemsCount and is left alone when that is 0, but progress
        /// still advances a full step.
        /// </summary>
        protected void DoProgressStep()
        {
            lock (syncLock)
            {
                if (Data.AllItemsCount > 0 && Data.ProcessedItemsCount < Data.AllItemsCount)
                    ++Data.ProcessedItemsCount;
                AdvanceProgress(1);
            }
        }

        /// <summary>
        /// Advances by processedItemsCount steps; the item count grows only while it is below
        /// AllItemsCount.
        /// </summary>
        protected void DoProgressStep(int processedItemsCount)
        {
            lock (syncLock)
            {
                if (Data.AllItemsCount > 0 && Data.ProcessedItemsCount < Data.AllItemsCount)
                    Data.ProcessedItemsCount += processedItemsCount;
                AdvanceProgress(processedItemsCount);
            }
        }

        /// <summary>
        /// Marks every item processed, yet advances progress by a single step.
        /// </summary>
        protected void DoProgressStepAllData()
        {
            lock (syncLock)
            {
                Data.ProcessedItemsCount = Data.AllItemsCount;
                AdvanceProgress(1);
            }
        }

        /// <summary>
        /// Truncates to an int and reports only when that value changes. Example: with 200 steps
        /// each adds 0.5, so reports of 1, 2, 3 come on every second step.
        /// </summary>
        private void AdvanceProgress(int progressDelta)
        {
            accumulatedProgress += progressStep*progressDelta;

            if (lastReportedProgress != (int) accumulatedProgress)
            {
                lastReportedProgress = (int) accumulatedProgress;

                ReportProgress(lastReportedProgress);
            }
        }
    }
}
