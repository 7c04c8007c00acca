using System;
using MySqlConnector;
using Npgsql;

namespace gardelio.Tests.gardelio.Data.Connectors
{
    /// <summary>
    /// Where the connector tests find their database servers: the MariaDB and PostgreSQL servers
    /// that .ci/db-servers starts on this machine, with its test user and database. Each setting
    /// can be pointed elsewhere with its GARDELIO_TEST_DB_* environment variable.
    /// </summary>
    internal static class DbServers
    {
        internal static string Host => Setting("GARDELIO_TEST_DB_HOST", "localhost");
        internal static string User => Setting("GARDELIO_TEST_DB_USER", "gardelio_test");
        internal static string Password => Setting("GARDELIO_TEST_DB_PASSWORD", "gardelio_test");
        internal static string Database => Setting("GARDELIO_TEST_DB_NAME", "gardelio_test");

        internal static string MariaDb(string password = null) =>
            new MySqlConnectionStringBuilder { Server = Host, UserID = User, Password = password ?? Password, Database = Database }.ConnectionString;

        internal static string PostgreSql(string password = null) =>
            new NpgsqlConnectionStringBuilder { Host = Host, Username = User, Password = password ?? Password, Database = Database }.ConnectionString;

        /// <summary>A table name no other test uses.</summary>
        internal static string NewTableName(string stem) => stem + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Runs SQL on the MariaDB test database, outside the code under test.</summary>
        internal static void OnMariaDb(string sql)
        {
            using (var connection = new MySqlConnection(MariaDb()))
            {
                connection.Open();
                using (var command = new MySqlCommand(sql, connection))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs SQL on the PostgreSQL test database, outside the code under test.</summary>
        internal static void OnPostgreSql(string sql)
        {
            using (var connection = new NpgsqlConnection(PostgreSql()))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(sql, connection))
                    command.ExecuteNonQuery();
            }
        }

        private static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
