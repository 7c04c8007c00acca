/*
 * Event data holding a connection string builder: the parameterless constructor leaves the field
 * null for the caller to set, while the other parses a given string.
 */
using System;
using System.Data.Common;

namespace gardelio.ConnectorsGUI.CDataConnectors.Common
{
    public class ConnectionBuilderEventArgs : EventArgs
    {
        public DbConnectionStringBuilder ConnectionStringBuilder;

        public ConnectionBuilderEventArgs()
        {
        }

        public ConnectionBuilderEventArgs(string connectionString)
        {
            ConnectionStringBuilder = new DbConnectionStringBuilder { ConnectionString = connectionString };
        }
    }
}
