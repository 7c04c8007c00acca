/*
 * Adapts the untyped Execute to a typed one: it casts the data, calls Prepare and then the typed
 * Execute, moving the state through Preparing, Prepared, Executing and finally Done, Canceled or
 * Error. Failures, including a wrong data type at the cast, come back as an Error result rather
 * than an exception.
 */
using System;
using VelviNex.Engine.EventArguments;
using log4net;

// ReSharper disable once CheckNamespace
namespace VelviNex.Engine.Tasks
{
    public abstract class BaseTask<TInputType> : BaseTask
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof (BaseTask<TInputType>));

        protected abstract TaskWorkResult Execute(TInputType data);

        public override TaskWorkResult Execute(object data)
        {
            try
            {
                SetState(TaskState.Preparing);

                var inputData = (TInputType) data;

                Prepare(inputData);

                SetState(TaskState.Prepared);
                SetState(TaskState.Executing);

                var result = Execute(inputData);

                var finalState = CancelationPending ? TaskState.Canceled : TaskState.Done;
                SetState(finalState);
                // A state the task put on its own result (a failed profile) is kept.
                if (result.TaskState == TaskState.Awaiting || result == TaskWorkResult.Empty)
                    result.TaskState = finalState;

                return result;
            }
            catch (Exception ex)
            {
                SetState(TaskState.Error);
                log.Error(ex);
                // The exception travels inside the result, so the engine's callbacks receive it.
                return new TaskWorkResult {Exception = ex, TaskState = TaskState.Error};
            }
        }

        protected virtual void Prepare(TInputType data)
        {
        }
    }
}
