using System;
using System.Collections.Generic;
using System.Threading;
using VelviNex.Engine;
using VelviNex.Engine.Attributes;
using VelviNex.Engine.EventArguments;
using VelviNex.Engine.Tasks;
using Xunit;

namespace gardelio.Tests.VelviNexEngine
{
    [EngineTaskData("Test counting")]
    public class CountingData
    {
        public int Steps;
        public bool Fail;
        public ManualResetEventSlim Gate;
        public ManualResetEventSlim Started = new ManualResetEventSlim(false);
    }

    [EngineTask("Test counting")]
    public class CountingTask : BaseTask<CountingData>
    {
        protected override TaskWorkResult Execute(CountingData data)
        {
            data.Started.Set();
            data.Gate?.Wait(5000);
            if (data.Fail)
                throw new InvalidOperationException("failed on purpose");
            InitProgress(data.Steps);
            for (var i = 0; i < data.Steps && !CancelationPending; i++)
                DoProgressStep();
            return new TaskWorkResult { Message = data.Steps.ToString() };
        }
    }

    /// <summary>The last result an engine's callback handed over, with a signal for each one.</summary>
    public class CallbackResults
    {
        private readonly AutoResetEvent _signal = new AutoResetEvent(false);
        private TaskWorkResult _last;

        public void Add(TaskWorkResult result)
        {
            _last = result;
            _signal.Set();
        }

        public bool Any(int milliseconds) => _signal.WaitOne(milliseconds);

        public TaskWorkResult Wait(int milliseconds)
        {
            Assert.True(Any(milliseconds), "no callback");
            return _last;
        }
    }

    public class TestEngine : BaseEngine
    {
        public static readonly CallbackResults Results = new CallbackResults();

        [EngineTaskCallBackMethod("Test counting")]
        [EngineTaskCallBackMethod("Test group")]
        public void OnCountingFinished(TaskWorkResult result) => Results.Add(result);
    }

    public class EngineTests
    {
        private static TaskWorkResult WaitForResult() => TestEngine.Results.Wait(10000);

        [Fact]
        public void FoundTaskRunsOnWorkerReportsProgressAndCallsBack()
        {
            var engine = new TestEngine();
            var percents = new List<int>();
            engine.CurrentTaskStateChanged += (s, e) => { lock (percents) if (e.Persentage > 0) percents.Add(e.Persentage); };

            var handler = engine.BeginTask(new CountingData { Steps = 4 });

            Assert.NotEqual(long.MinValue, handler);
            var result = WaitForResult();
            Assert.Equal("Test counting", result.TaskName);
            Assert.Equal(TaskState.Executed, result.TaskState);
            Assert.Equal("4", result.Message);
            lock (percents)
                Assert.Equal(new[] { 25, 50, 75, 100 }, percents);
        }

        [Fact]
        public void UnknownDataTypeIsRefused()
        {
            Assert.Equal(long.MinValue, new TestEngine().BeginTask("no task takes a string"));
        }

        [Fact]
        public void ExceptionInTaskBecomesErrorResult()
        {
            new TestEngine().BeginTask(new CountingData { Fail = true });

            var result = WaitForResult();
            Assert.Equal(TaskState.Error, result.TaskState);
            Assert.IsType<InvalidOperationException>(result.Exception);
        }

        [Fact]
        public void CancelledQueuedTaskIsSkippedAndRunningOneEndsCanceled()
        {
            var engine = new TestEngine();
            var gate = new ManualResetEventSlim(false);
            var first = new CountingData { Steps = 2, Gate = gate };
            var running = engine.BeginTask(first);
            var queued = engine.BeginTask(new CountingData { Steps = 3 });
            Assert.True(first.Started.Wait(5000));

            engine.CancelTask(queued);
            engine.CancelTask(running);
            gate.Set();

            Assert.Equal(TaskState.Canceled, WaitForResult().TaskState);
            Assert.False(TestEngine.Results.Any(500), "the cancelled queued task ran");
            // The skipped task is not reported as running once the queue is empty.
            Assert.Empty(engine.GetTaskDescriptors());
            // Another engine shares the queue, so it hands out none of this engine's handlers.
            var other = new TestEngine();
            using (other.TaskGroupInitiator<TaskGroup>("Test group"))
                Assert.NotEqual(running, other.BeginTask(new CountingData()));
        }

        [Fact]
        public void GroupReturnsAggregateAndStopsOnError()
        {
            var engine = new TestEngine();
            using (engine.TaskGroupInitiator<TaskGroupWithResults>("Test group"))
            {
                engine.BeginTask(new CountingData { Steps = 1 });
                engine.BeginTask(new CountingData { Steps = 2 });
                engine.AcceptTaskGroup();
            }
            var aggregate = Assert.IsType<AggregateTaskWorkResult>(WaitForResult());
            Assert.Equal(new[] { "1", "2" }, aggregate.Results.ConvertAll(r => r.Message));

            using (engine.TaskGroupInitiator<TaskGroupWithResults>("Test group"))
            {
                engine.BeginTask(new CountingData { Fail = true });
                engine.BeginTask(new CountingData { Steps = 2 });
                engine.AcceptTaskGroup();
            }
            var failed = WaitForResult();
            Assert.IsNotType<AggregateTaskWorkResult>(failed);
            Assert.IsType<InvalidOperationException>(failed.Exception);
        }

        [Fact]
        public void SecondOpenGroupIsRefused()
        {
            var engine = new TestEngine();
            using (engine.TaskGroupInitiator<TaskGroup>("Test group"))
                Assert.Throws<VelviNex.Engine.Exceptions.EngineException>(
                    () => engine.TaskGroupInitiator<TaskGroup>("Test group"));
        }
    }
}
