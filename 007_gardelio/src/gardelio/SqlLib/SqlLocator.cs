using System;
using System.Data;
using System.Data.Sql;

namespace gardelio.SqlLib
{
    /// <summary>Finds the SQL Server instances the local network announces.</summary>
    public static class SqlLocator
    {
        /// <summary>The servers found, as a connection names them ("host" or "host\instance"), sorted.</summary>
        public static string[] GetServers()
        {
            var sources = SqlDataSourceEnumerator.Instance.GetDataSources();
            var servers = new string[sources.Rows.Count];
            for (var i = 0; i < servers.Length; i++)
            {
                DataRow row = sources.Rows[i];
                var instance = Convert.ToString(row["InstanceName"]);
                servers[i] = Convert.ToString(row["ServerName"]) + (string.IsNullOrEmpty(instance) ? string.Empty : "\\" + instance);
            }
            Array.Sort(servers, StringComparer.OrdinalIgnoreCase);
            return servers;
        }
    }
}
