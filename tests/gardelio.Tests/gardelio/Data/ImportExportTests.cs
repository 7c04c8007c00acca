using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using gardelio.Data;
using gardelio.Data.FixedWidth;
using gardelio.XtraGridHelper;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Data
{
    [Collection("Data")]
    public class ImportExportTests
    {
        /// <summary>Imports a saved source the way the import task does: reader from its configuration, its table into the uncomplete folder, then moved into the data folder.</summary>
        internal static OnDriveTable Import(ReaderConfiguration configuration, string dataPath, out string error)
        {
            var uncomplete = TempDir();
            using (var reader = IReaderHelper.CreateReader(configuration, out error))
            {
                Assert.Equal(string.Empty, error);
                reader.ReadTable(configuration, false);
                var table = new ReaderToVariableTableConvertor().Copy(reader, uncomplete, configuration.TableName, out error,
                    CancellationToken.None, null, int.MaxValue, null, OperationModes.Default, null);
                Assert.True(table.Move(dataPath));
                return table;
            }
        }

        private static object[][] Rows(IContainer2CoordsMapper table) =>
            Enumerable.Range(0, table.RecordCount).Select(r => Enumerable.Range(0, table.ColumnCount).Select(c => table.GetData(r, c)).ToArray()).ToArray();

        [Fact]
        public void CsvWithQuotesAndHeaderImportsIntoATableOnDiskAndReadsBack()
        {
            var dir = TempDir();
            var file = Path.Combine(dir, "customers.csv");
            File.WriteAllText(file, "Name,City,Note\n\"Smith, John\",Paris,\"said \"\"hi\"\"\"\nDoe,\"New\nYork\",\n");
            var configuration = new ReaderConfiguration { DataSourceTypeDescription = "CSV", FileName = file, TableName = "customers" };

            string fileBase;
            using (var table = Import(configuration, dir, out var error))
            {
                Assert.Equal(string.Empty, error);
                Assert.Equal(new[] { "Name", "City", "Note" }, table.GetColumnNames());
                fileBase = table.FileNameBase;
            }

            using (var reopened = new OnDriveTable(dir, fileBase))
                Assert.Equal(new[]
                {
                    new object[] { "Smith, John", "Paris", "said \"hi\"" },
                    new object[] { "Doe", "New\nYork", "" }
                }, Rows(reopened));
        }

        [Fact]
        public void SeveralCsvFilesSavedAsOneSourceImportAsOneTable()
        {
            var dir = TempDir();
            File.WriteAllText(Path.Combine(dir, "a.csv"), "n,v\n1,x\n");
            File.WriteAllText(Path.Combine(dir, "b.csv"), "n,v\n2,y\n");
            var union = new UnionReader();
            union.Add(new Text(Path.Combine(dir, "a.csv")));
            union.Add(new Text(Path.Combine(dir, "b.csv")));
            var configuration = union.GetConfiguration();
            configuration.TableName = "ab";

            using (var table = Import(configuration, dir, out _))
                Assert.Equal(new[] { new object[] { "1", "x" }, new object[] { "2", "y" } }, Rows(table));
        }

        [Fact]
        public void SavedColumnsSettingsRenameAndLeaveOutColumns()
        {
            var dir = TempDir();
            var file = Path.Combine(dir, "people.csv");
            File.WriteAllText(file, "id,name,age\n1,Ann,30\n");
            using (var reader = new Text(file))
            {
                reader.ReadTable(reader.GetConfiguration(), true);
                reader.Fields[1].Alias = "FullName";
                reader.Fields[2].Included = false;
                var configuration = reader.GetConfiguration();
                configuration.TableName = "people";
                using (var table = Import(configuration, dir, out _))
                    Assert.Equal(new[] { "id", "FullName" }, table.GetColumnNames());
            }
        }

        [Fact]
        public void FixedWidthFileImportsByItsLayout()
        {
            var dir = TempDir();
            var file = Path.Combine(dir, "orders.prn");
            File.WriteAllText(file, "A001  12.50Oslo  \nB002 100.00Bergen\n");
            using (var layout = new FixedWidthFile(file))
            {
                layout.FixedWidthFields.Add("Code", typeof(string), 4);
                layout.FixedWidthFields.Add("Amount", typeof(decimal), 7);
                layout.FixedWidthFields.Add("Town", typeof(string), 6);
                layout.SaveHeader(Path.ChangeExtension(file, ".ini"));
            }
            var configuration = new FixedWidthFile(file).GetConfiguration();
            configuration.TableName = "orders";

            using (var table = Import(configuration, dir, out _))
                Assert.Equal(new[] { new object[] { "A001", 12.50m, "Oslo" }, new object[] { "B002", 100.00m, "Bergen" } }, Rows(table));
        }

        [Theory]
        [InlineData("XLS", "book.xls")]
        [InlineData("XLSX", "book.xlsx")]
        public void ExcelSheetWrittenByExportImportsBack(string type, string name)
        {
            var dir = TempDir();
            var configuration = new ReaderConfiguration { DataSourceTypeDescription = type, FileName = Path.Combine(dir, name), TableName = "Clients" };
            var fields = new List<Field> { new Field { Ordinal = 0 }, new Field { Ordinal = 1 } };
            fields[0].SetName("Name");
            fields[1].SetName("Town");
            using (var writer = IReaderHelper.CreateReader(configuration))
            {
                writer.Connect(out var error);
                Assert.Equal(string.Empty, error);
                Assert.True(writer.CreateTable(null, "Clients", fields, false, true));
                writer.InsertValues("Clients", new List<object> { "Ann", "Oslo" }, fields);
                writer.InsertValues("Clients", new List<object> { "Bob", "Bergen" }, fields);
                writer.Disconnect();
            }

            using (var table = Import(configuration, dir, out _))
            {
                Assert.Equal(new[] { "Name", "Town" }, table.GetColumnNames());
                Assert.Equal(new[] { new object[] { "Ann", "Oslo" }, new object[] { "Bob", "Bergen" } }, Rows(table));
            }
        }

        [Fact]
        public void TableExportsToTabDelimitedText()
        {
            var dir = TempDir();
            using (var table = new OnDriveTable(dir, "t"))
            {
                table.AddField("Name", typeof(string));
                table.AddField("Count", typeof(int));
                table.AddRecord(new object[] { "a b", 1 });
                table.AddRecord(new object[] { "c", 2 });
                var file = Path.Combine(dir, "out.txt");
                table.ExportToTabDelimitedFile(file, false, null, null);
                Assert.Equal(new[] { "Name\tCount", "a b\t1", "c\t2" }, File.ReadAllLines(file));
            }
        }

        [Fact]
        public void MissingFileIsReportedAndCannotBeRead()
        {
            var configuration = new ReaderConfiguration { DataSourceTypeDescription = "CSV", FileName = Path.Combine(TempDir(), "none", "x.csv"), TableName = "x" };
            using (var reader = IReaderHelper.CreateReader(configuration))
            {
                reader.Connect(out var error);
                Assert.False(string.IsNullOrEmpty(error));
                Assert.Throws<FileNotFoundException>(() => reader.ReadTable(configuration, true));
            }
        }

        [Fact]
        public void UnknownSourceTypeIsAnErrorNotAReader()
        {
            Assert.Null(IReaderHelper.CreateReader(new ReaderConfiguration { DataSourceTypeDescription = "Nonsense" }, out var error));
            Assert.Contains("Nonsense", error);
            Assert.Equal(SourceDb.XLSX, new ReaderConfiguration { DataSourceTypeDescription = "Excel2007" }.DataSourceType);
        }

        [Fact]
        public void LowDiskSpaceIsReportedDuringACopy()
        {
            var dir = TempDir();
            var file = Path.Combine(dir, "a.csv");
            File.WriteAllText(file, "n\n1\n2\n");
            var before = global::gardelio.Matching.ApplicationSettings.MinFreeSpaceOnDriveInPercents;
            var reported = new List<string>();
            try
            {
                global::gardelio.Matching.ApplicationSettings.MinFreeSpaceOnDriveInPercents = 101;
                using (var reader = new Text(file))
                {
                    reader.ReadTable(reader.GetConfiguration(), true);
                    using (new ReaderToVariableTableConvertor().Copy(reader, dir, "a", out _, CancellationToken.None, null, int.MaxValue, null,
                               OperationModes.Default, reported.Add))
                        Assert.Contains(dir, reported);
                }
            }
            finally
            {
                global::gardelio.Matching.ApplicationSettings.MinFreeSpaceOnDriveInPercents = before;
            }
        }
    }
}
