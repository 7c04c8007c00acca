using System.Collections.Generic;
using System.Data.Common;
using gardelio.Data;
using VelviNex.Connectors.Factories;
using VelviNex.Data.Helpers.ConnectionStrings;
using Xunit;

namespace gardelio.Tests.gardelio.Data.Connectors
{
    /// <summary>The databases with no server here: their settings are built and checked, and their readers report that nothing answers.</summary>
    [Collection("Data")]
    public class ConnectionSettingsTests
    {
        public static IEnumerable<object[]> Databases => new[]
        {
            // type, the settings that are missing from an empty builder, settings that make it complete
            new object[] { SourceDb.MSSQL, "Data Source, User ID or Integrated Security", new[] { "Data Source", "localhost,1", "Integrated Security", "True", "Connect Timeout", "1" } },
            new object[] { SourceDb.ODBC, "Driver or Dsn", new[] { "Dsn", "gardelio_missing" } },
            new object[] { SourceDb.ORACLE, "Data Source, User Id", new[] { "Data Source", "localhost:1/orcl", "User Id", "scott" } },
            new object[] { SourceDb.IBMDB2, "Server, Database", new[] { "Server", "localhost:1", "Database", "sample" } },
            new object[] { SourceDb.TERADATA, "Data Source, User Id", new[] { "Data Source", "localhost", "User Id", "dbc", "Port Number", "1", "Connection Timeout", "1", "Connect Max Retry Count", "0" } }
        };

        [Theory]
        [MemberData(nameof(Databases))]
        public void SettingsAreCheckedAndTheReaderReportsThatNoServerAnswers(SourceDb sourceDb, string missing, string[] settings)
        {
            var builder = ConnectionStringBuilderFactory.Create(sourceDb, null, null, false);
            var helper = CsbHelperFactory.CreateHelper(builder);
            var messages = new Dictionary<CsbValidationResult, string> { [CsbValidationResult.InvalidParameterDefined] = "Settings are missing:" };
            Assert.Equal(CsbValidationResult.InvalidParameterDefined, helper.Validate());
            Assert.Equal("Settings are missing:" + System.Environment.NewLine + missing, helper.GetValidationMessage(CsbValidationResult.InvalidParameterDefined, messages));

            for (var i = 0; i < settings.Length; i += 2)
                builder[settings[i]] = settings[i + 1];
            Assert.Equal(CsbValidationResult.Success, CsbHelperFactory.CreateHelper(builder).Validate());

            // As a saved source is opened again.
            var configuration = new ReaderConfiguration { DataSourceTypeDescription = sourceDb.ToString(), ConfigurationString = builder.ConnectionString, TableName = "t" };
            using (var reader = IReaderHelper.CreateReader(configuration, out var error))
            {
                Assert.Equal(string.Empty, error);
                Assert.Equal(sourceDb, global::gardelio.Helpers.SourceDbHelper.GetDbTypeFromTypeIdentification(reader.TypeIdentification));
                Assert.Equal(builder.ConnectionString, reader.GetConfiguration().ConfigurationString);
                reader.Connect(out error);
                Assert.NotEqual(string.Empty, error);
            }
        }
    }
}
