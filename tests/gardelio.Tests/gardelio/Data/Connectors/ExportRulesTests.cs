using System;
using System.Linq;
using gardelio.Data;
using VelviNex.Api.Export;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Data.Connectors
{
    /// <summary>The rules an export to a database table rests on: the columns' types and lengths, and the names the target takes.</summary>
    [Collection("Data")]
    public class ExportRulesTests
    {
        [Fact]
        public void ColumnsTakeTheTypeOfTheirValuesAndTextWhenMixedOrEmpty()
        {
            using (var table = new OnDriveTable(TempDir(), "t"))
            {
                foreach (var name in new[] { "id", "mixed", "empty", "bytes" })
                    table.AddField(name);
                table.AddRecord(new object[] { 1, 2, DBNull.Value, new byte[300] });
                table.AddRecord(new object[] { 12345, 2.5, null, new byte[3] });

                var fields = IReaderHelper.PrepareData(table, null);
                Assert.Equal(new[] { typeof(int), typeof(string), typeof(string), typeof(byte[]) }, fields.Select(f => f.Type));
                Assert.Equal(new[] { 5, 3, 1, 300 }, fields.Select(f => f.MaxLength));
            }
        }

        [Fact]
        public void LongColumnNamesAreCutAndKeptDistinct()
        {
            var fields = new[] { "customer_address_1", "customer_address_2", "id" }.Select(n => { var f = new Field(); f.SetName(n); return f; }).ToList();
            Assert.Equal(new[] { "customer_addres", "customer_addre1", "id" }, DbHelper.GetShortNames(fields, 15));
        }

        [Fact]
        public void TableNamesKeepOnlyLettersDigitsAndUnderscores()
        {
            Assert.Equal("Sales2024Q1_final", DataExportHelper.RemoveNonStandardCharsFromTableName("Sales 2024-Q1_final!"));
            Assert.Equal("#-!", DataExportHelper.RemoveNonStandardCharsFromTableName("#-!"));
        }
    }
}
