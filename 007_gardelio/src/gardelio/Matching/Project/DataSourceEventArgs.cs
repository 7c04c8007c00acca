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

    public class DataSourceRemovedEventArgs : EventArgs
    {
        public DataSourceRemovedEventArgs(DataSourceInfo dataSourceInfo, int dataSourceIndex)
        {
            DataSourceInfo = dataSourceInfo;
            DataSourceIndex = dataSourceIndex;
        }

        public DataSourceInfo DataSourceInfo { get; }

        /// <summary>The place the source had in its project.</summary>
        public int DataSourceIndex { get; }
    }

    public class DataSourceReplacedEventArgs : EventArgs
    {
        public DataSourceReplacedEventArgs(DataSourceInfo oldDataSourceInfo, int oldDataSourceIndex, DataSourceInfo newDataSourceInfo)
        {
            OldDataSourceInfo = oldDataSourceInfo;
            OldDataSourceIndex = oldDataSourceIndex;
            NewDataSourceInfo = newDataSourceInfo;
        }

        public DataSourceInfo OldDataSourceInfo { get; }

        /// <summary>The place the old source had in its project, which the new one takes.</summary>
        public int OldDataSourceIndex { get; }

        public DataSourceInfo NewDataSourceInfo { get; }
    }
}
