/*
 * A TaskWorkResult that carries a list of other results; the list passed in is stored as is and
 * exposed through Results.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace VelviNex.Engine.Tasks
{
    public class AggregateTaskWorkResult : TaskWorkResult
    {
        private readonly List<TaskWorkResult> _results;

        public AggregateTaskWorkResult(List<TaskWorkResult> results)
        {
            _results = results;
        }

        public List<TaskWorkResult> Results => _results;
    }
}
