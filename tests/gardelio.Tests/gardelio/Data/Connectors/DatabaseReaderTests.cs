using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using gardelio.Connectors;
using gardelio.Data;
using gardelio.Data.AdoNetClients;
using gardelio.Data.AdoNetClients.DB;
using gardelio.XtraGridHelper;
using Npgsql;
using VelviNex.Api.Export;
using VelviNex.Connectors.Exceptions;
using VelviNex.Connectors.Factories;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Data.Connectors
{
    [Collection("Data")]
    public class DatabaseReaderTests
    {
        private static List<object[]> ReadAll(IReader reader)
        {
            var rows = new List<object[]>();
            while (reader.Read())
                rows.Add(Enumerable.Range(0, reader.FieldCount).Select(reader.Value).ToArray());
            return rows;
        }

        private static OnDriveTable People()
        {
            var table = new OnDriveTable(TempDir(), "people");
            table.AddField("Name", typeof(string));
            table.AddField("Age", typeof(int));
            table.AddField("Joined", typeof(DateTime));
            table.AddRecord(new object[] { "Ann", 30, new DateTime(2020, 5, 1) });
            table.AddRecord(new object[] { "Bob \"B\"; Jr", DBNull.Value, new DateTime(2021, 1, 2, 3, 4, 5) });
            return table;
        }

        [Fact]
        public void MariaDbTableIsListedPickedAndImportedIntoTheProject()
        {
            var name = DbServers.NewTableName("people");
            DbServers.OnMariaDb("CREATE TABLE " + name + " (id INT, name VARCHAR(20)); INSERT INTO " + name + " VALUES (1, 'Ann'), (2, 'Bob')");
            try
            {
                using (var reader = new MysqlDbHelper(DbServers.MariaDb()))
                {
                    var tables = reader.GetTables();
                    Assert.Contains(tables.Rows.Cast<DataRow>(), r => (string)r[TableListColumns.Name] == name && (string)r[TableListColumns.Schema] == DbServers.Database);

                    var configuration = reader.GetConfiguration();
                    configuration.SchemaName = string.Empty;
                    configuration.TableName = name;
                    using (var table = ImportExportTests.Import(configuration, TempDir(), out var error))
                    {
                        Assert.Equal(new[] { "id", "name" }, table.GetColumnNames());
                        Assert.Equal(new object[] { 2, "Bob" }, new[] { table.GetData(1, 0), table.GetData(1, 1) });
                    }
                }
            }
            finally
            {
                DbServers.OnMariaDb("DROP TABLE " + name);
            }
        }

        [Fact]
        public void PostgreSqlQueryIsReadThroughTheClientItsConnectionSettingsMake()
        {
            var name = DbServers.NewTableName("cities");
            DbServers.OnPostgreSql("CREATE TABLE " + name + " (id INTEGER, city TEXT); INSERT INTO " + name + " VALUES (1, 'Oslo'), (2, 'Lima'), (3, 'Rome')");
            try
            {
                var builder = (NpgsqlConnectionStringBuilder)ConnectionStringBuilderFactory.Create(SourceDb.POSTGRESQL, null, null, false);
                builder.Host = DbServers.Host;
                builder.Username = DbServers.User;
                builder.Password = DbServers.Password;
                builder.Database = DbServers.Database;
                using (var client = ClientFactory.Create(SourceDb.POSTGRESQL, builder))
                {
                    client.TestConnection();
                    Assert.Contains(client.GetTables().Rows.Cast<DataRow>(), r => (string)r[TableListColumns.Schema] == "public" && (string)r[TableListColumns.Name] == name);

                    client.ExecuteReader("SELECT city FROM " + name + " WHERE id > 1 ORDER BY id", true);
                    Assert.Equal("city", client.Fields[0].Name);
                    Assert.Equal(new[] { new object[] { "Lima" }, new object[] { "Rome" } }, ReadAll(client));

                    // The query is what a saved configuration reads again.
                    using (var again = IReaderHelper.CreateReader(client.GetConfiguration()))
                    {
                        again.ReadTable(null, true);
                        Assert.Equal(2, ReadAll(again).Count);
                    }
                }
            }
            finally
            {
                DbServers.OnPostgreSql("DROP TABLE " + name);
            }
        }

        [Theory]
        [InlineData(SourceDb.MYSQL, false)]
        [InlineData(SourceDb.MYSQL, true)]
        [InlineData(SourceDb.POSTGRESQL, false)]
        [InlineData(SourceDb.POSTGRESQL, true)]
        public void TableOnDiskIsExportedIntoANewTableAndReadBack(SourceDb sourceDb, bool bulkCopy)
        {
            var name = DbServers.NewTableName("export");
            IReader reader = sourceDb == SourceDb.MYSQL
                ? (IReader)new MysqlDbHelper(DbServers.MariaDb())
                : new PostgreSqlClient(new NpgsqlConnectionStringBuilder(DbServers.PostgreSql()));
            try
            {
                using (var people = People())
                    Assert.True(DataExportHelper.ExportWithBulkCheck(people, reader, new ExportSettings(sourceDb, string.Empty, name, false, false, bulkCopy)));

                var configuration = reader.GetConfiguration();
                configuration.TableName = name;
                configuration.SelectCmd = null;
                reader.ReadTable(configuration, true);
                Assert.Equal(new[] { "Name", "Age", "Joined" }, reader.Fields.Select(f => f.Name));
                Assert.Equal(new[] { typeof(string), typeof(int), typeof(DateTime) }, reader.Fields.Select(f => f.Type));
                Assert.Equal(new[]
                {
                    new object[] { "Ann", 30, new DateTime(2020, 5, 1) },
                    new object[] { "Bob \"B\"; Jr", DBNull.Value, new DateTime(2021, 1, 2, 3, 4, 5) }
                }, ReadAll(reader).OrderBy(r => r[0]));
            }
            finally
            {
                reader.Disconnect();
                if (sourceDb == SourceDb.MYSQL)
                    DbServers.OnMariaDb("DROP TABLE IF EXISTS " + name);
                else
                    DbServers.OnPostgreSql("DROP TABLE IF EXISTS \"" + name + "\"");
            }
        }

        [Fact]
        public void ExistingTableIsReplacedEmptiedOrRefusedWhenItsColumnsDoNotFit()
        {
            var name = DbServers.NewTableName("kept");
            DbServers.OnMariaDb("CREATE TABLE " + name + " (Name VARCHAR(20), Age INT, Joined DATETIME); INSERT INTO " + name + " VALUES ('Old', 1, NULL)");
            try
            {
                using (var reader = new MysqlDbHelper(DbServers.MariaDb()))
                using (var people = People())
                {
                    // Kept and emptied, the rows go in.
                    DataExportHelper.ExportWithBulkCheck(people, reader, new ExportSettings(SourceDb.MYSQL, string.Empty, name, true, false, false));
                    reader.ReadTable(new ReaderConfiguration { DataSourceTypeDescription = "MYSQL", ConfigurationString = DbServers.MariaDb(), TableName = name }, true);
                    Assert.Equal(new object[] { "Ann", "Bob \"B\"; Jr" }, ReadAll(reader).Select(r => r[0]));

                    // Not replaced, the table must take the fields.
                    var other = new Field { Type = typeof(string), MaxLength = 3 };
                    other.SetName("Other");
                    Assert.True(reader.CreateTable(string.Empty, name, People().GetColumnNames().Select(n => { var f = new Field(); f.SetName(n); return f; }).ToList(), false, false));
                    var refused = Assert.Throws<IncompatibleSchemaException>(() => reader.CreateTable(string.Empty, name, new List<Field> { other }, false, false));
                    Assert.Equal(name, refused.TableName);

                    // Replaced, it has the new field alone.
                    Assert.True(reader.CreateTable(string.Empty, name, new List<Field> { other }, false, true));
                    reader.ReadTable(null, true);
                    Assert.Equal(new[] { "Other" }, reader.Fields.Select(f => f.Name));
                    Assert.Empty(ReadAll(reader));
                }
            }
            finally
            {
                DbServers.OnMariaDb("DROP TABLE IF EXISTS " + name);
            }
        }

        [Fact]
        public void WrongPasswordOrServerIsReported()
        {
            using (var reader = new MysqlDbHelper(DbServers.MariaDb("wrong")))
            {
                reader.Connect(out var error);
                Assert.Contains("Access denied", error);
            }
            using (var client = new PostgreSqlClient(new NpgsqlConnectionStringBuilder(DbServers.PostgreSql("wrong"))))
            {
                client.Connect(out var error);
                Assert.Contains("password authentication failed", error);
                Assert.ThrowsAny<Exception>(() => client.TestConnection());
            }
            using (var reader = new MysqlDbHelper(DbServers.MariaDb() + ";Port=1"))
            {
                reader.Connect(out var error);
                Assert.NotEqual(string.Empty, error);
            }
        }

        [Fact]
        public void SavedConnectionIsOfferedAgain()
        {
            var history = ConnectionHistory.Create(SourceDb.MYSQL);
            history.Init();
            var saved = history.CreateNewConnectionDescription();
            saved.ConnectionName = "test server; \"main\"";
            saved.ConnectionString = DbServers.MariaDb();
            history.Add(saved);
            history.Save();

            var again = ConnectionHistory.Create(SourceDb.MYSQL);
            again.Init();
            var offered = again.GetConnectionDescriptionList().Single(c => c.ConnectionName == saved.ConnectionName);
            Assert.Equal(DbServers.MariaDb(), offered.ConnectionString);
            Assert.Equal(saved.DateAdded, offered.DateAdded);
            Assert.Empty(ConnectionHistory.Create(SourceDb.POSTGRESQL).GetConnectionDescriptionList());

            again.Remove(offered);
            again.Save();
            var after = ConnectionHistory.Create(SourceDb.MYSQL);
            after.Init();
            Assert.DoesNotContain(after.GetConnectionDescriptionList(), c => c.ConnectionName == saved.ConnectionName);
        }
    }
}
