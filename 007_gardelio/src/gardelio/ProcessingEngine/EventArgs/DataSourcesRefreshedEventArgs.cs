/*
 * Event data telling whether a data source refresh produced errors, with their messages.
 */
using System;
using System.Collections.Generic;

namespace gardelio.ProcessingEngine.EventArgs
{
    public class DataSourcesRefreshedEventArgs : System.EventArgs
    {
        public bool HasErrors { get; set; }
        public List<String> Errors { get; set; }
    }
}
