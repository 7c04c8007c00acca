/*
 * Task result adding an error flag and messages gathered while refreshing data sources.
 */
using System.Collections.Generic;
using VelviNex.Engine.Tasks;

namespace gardelio.ProcessingEngine.TaskResults
{
	public class RefreshDataSourcesTaskWorkResult : TaskWorkResult
	{
	    public bool HasErrors { get; set; }
        public List<string> Errors { get; set; }
    }
}
