using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using gardelio.Data;
using gardelio.XtraGridHelper;
using Xunit;
using static gardelio.Tests.gardelio.Data.ImportExportTests;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Data
{
    [Collection("Data")]
    public class StorageTests
    {
        [Fact]
        public void DbaseExportImportsBackWithItsTypes()
        {
            var dir = TempDir();
            var configuration = new ReaderConfiguration { DataSourceTypeDescription = "DBF", FileName = Path.Combine(dir, "t.dbf"), TableName = "t" };
            var fields = new List<Field> { new Field { Ordinal = 0, Type = typeof(string), MaxLength = 10 }, new Field { Ordinal = 1, Type = typeof(bool) }, new Field { Ordinal = 2, Type = typeof(DateTime) } };
            fields[0].SetName("name");
            fields[1].SetName("active");
            fields[2].SetName("since");
            using (var writer = IReaderHelper.CreateReader(configuration))
            {
                writer.CreateTable(null, "t", fields, false, true);
                writer.InsertValues("t", new List<object> { "Zoë", true, new DateTime(2020, 2, 29) }, fields);
                writer.Disconnect();
            }

            using (var table = Import(configuration, dir, out _))
            {
                Assert.Equal(new[] { "NAME", "ACTIVE", "SINCE" }, table.GetColumnNames());
                Assert.Equal(new object[] { "Zoë", true, new DateTime(2020, 2, 29) }, new[] { table.GetData(0, 0), table.GetData(0, 1), table.GetData(0, 2) });
            }
        }

        [Fact]
        public void XmlRecordsImportAsRows()
        {
            var dir = TempDir();
            var file = Path.Combine(dir, "c.xml");
            File.WriteAllText(file, "<clients><client id=\"1\"><name>Ann</name></client><client id=\"2\"><name>Bob</name></client></clients>");
            using (var table = Import(new ReaderConfiguration { DataSourceTypeDescription = "XML", FileName = file, TableName = "client" }, dir, out _))
            {
                Assert.Equal(2, table.RecordCount);
                Assert.Equal("Bob", table.GetData(1, table.GetColumnNames().IndexOf("name")));
            }
        }

        [Fact]
        public void JsonObjectsImportAsRows()
        {
            var dir = TempDir();
            var file = Path.Combine(dir, "c.json");
            File.WriteAllText(file, "[{\"id\":1,\"name\":\"Ann\",\"tags\":[\"a\"]},{\"id\":2,\"name\":\"Bob\"}]");
            using (var table = Import(new ReaderConfiguration { DataSourceTypeDescription = "JSON", FileName = file, TableName = "c" }, dir, out _))
            {
                Assert.Equal(new[] { "id", "name", "tags" }, table.GetColumnNames());
                Assert.Equal(2L, table.GetData(1, 0));
                Assert.Equal(DBNull.Value, table.GetData(1, 2) ?? DBNull.Value);
            }
        }

        [Fact]
        public void EditsAddedFieldsAndMovesSurviveReopening()
        {
            var first = TempDir();
            var second = TempDir();
            using (var table = new OnDriveTable(first, "t"))
            {
                table.AddField("a", typeof(string));
                table.AddRecord(new object[] { "x" });
                table.AddRecord(new object[] { "y" });
                table.AddField("b", typeof(int));
                table.SetData(7, 1, "b");
                table.SetData("z", 0, 0);
                Assert.True(table.Move(second));
            }
            Assert.False(OnDriveTableHelper.Exists(first, "t"));
            using (var table = new OnDriveTable(second, "t"))
            {
                Assert.Equal(new object[] { "z", "y" }, new[] { table.GetData(0, 0), table.GetData(1, 0) });
                Assert.Equal(7, table.GetData(1, 1));
                Assert.True(table.GetData(0, 1) == null || table.GetData(0, 1) == DBNull.Value);
            }
        }

        [Fact]
        public void GridShowsATableAndWritesEditsBack()
        {
            using (var table = new OnDriveTable(TempDir(), "t"))
            using (var form = new Form())
            {
                table.AddField("Name", typeof(string));
                table.AddRecord(new object[] { "Ann" });
                var grid = new DataGridView { Dock = DockStyle.Fill, DataSource = new VirtualListDynamic(table) };
                form.Controls.Add(grid);
                form.Show();

                Assert.Equal("Name", grid.Columns[0].HeaderText);
                Assert.Equal("Ann", grid.Rows[0].Cells[0].Value);
                grid.Rows[0].Cells[0].Value = "Annie";
                Assert.Equal("Annie", table.GetData(0, 0));
            }
        }
    }
}
