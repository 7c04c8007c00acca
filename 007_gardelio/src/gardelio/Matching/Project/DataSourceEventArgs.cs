using System;

namespace gardelio.Matching.Project
{
    public class DataSourceAddedEventArgs : EventArgs
    {
        public DataSourceAddedEventArgs(DataSourceInfo dataSourceInfo)
        {
            DataSourceInfo = dataSourceInfo;
        }

        public DataSourceInfo DataSourceInfo { get; }
    }
}
