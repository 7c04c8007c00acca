using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace gardelio.Data
{
    /// <summary>
    /// An Excel 97-2003 workbook (.xls, through NPOI HSSF). Its sheets are the tables: the first
    /// row of a sheet names the columns and the rows below it are the records. Every column is
    /// read as a string: numbers in the invariant culture with as many digits as they need, dates
    /// as yyyy-MM-dd HH:mm:ss, booleans as True/False, formulas as their cached result; blank
    /// cells, error cells and rows without any value give DBNull or are skipped.
    /// <para>
    /// The workbook is read into memory whole, so the file is not held open. Exporting builds a
    /// sheet in that copy, and Disconnect writes the workbook back to the file.
    /// </para>
    /// <para>ConfigurationString is empty: the file and the sheet (TableName) are all a workbook needs.</para>
    /// </summary>
    public class Excel : FileReader, IExportLimitable
    {
        private IWorkbook _workbook;
        private bool _changed;
        private ICellStyle _dateStyle;
        private ISheet _readSheet;
        private int _readRowIndex;
        private IRow _currentRow;
        private ISheet _writeSheet;
        private int _writeRowIndex;

        #region Constructors

        public Excel()
        {
        }

        /// <summary>
        /// Opens the workbook when the file exists, so a file that is not a workbook of this kind
        /// (or is encrypted) fails here. A missing file is a new workbook to export to.
        /// </summary>
        public Excel(string fileName)
        {
            FileName = fileName;
            if (File.Exists(fileName))
                _workbook = OpenWorkbook();
        }

        #endregion

        #region Properties

        public override string TypeIdentification => nameof(SourceDb.XLS);

        /// <summary>The rows a worksheet holds, its header row included.</summary>
        public virtual int RowLimit => 65536;

        /// <summary>The configured sheet name, as it is.</summary>
        protected override string TableName => _tableName;

        protected override string Description => "An Excel workbook";

        #endregion

        #region Workbook kind

        /// <summary>A new, empty workbook of this reader's kind.</summary>
        protected virtual IWorkbook CreateWorkbook()
        {
            return new HSSFWorkbook();
        }

        /// <summary>The workbook of this reader's kind that the stream holds.</summary>
        protected virtual IWorkbook CreateWorkbook(Stream stream)
        {
            return new HSSFWorkbook(stream);
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Takes the file and the sheet (TableName) of the configuration; another file closes the
        /// workbook open now without writing it. The fields become the ones its columns settings
        /// name, until ReadTable reads them from the sheet.
        /// </summary>
        public override void SetConfiguration(ReaderConfiguration configuration)
        {
            if (configuration.FileName != FileName)
                Release();
            base.SetConfiguration(configuration);
        }

        #endregion

        #region Connection

        /// <summary>Writes the workbook to the file when a sheet was created or emptied, then lets it go.</summary>
        public override void Disconnect()
        {
            if (_workbook != null && _changed)
            {
                using (var file = new FileStream(FileName, FileMode.Create, FileAccess.Write))
                {
                    _workbook.Write(file, true);
                }
            }
            Release();
        }

        /// <summary>Lets the workbook go without writing it; what was exported since the last Disconnect is lost.</summary>
        protected void Release()
        {
            _workbook?.Close();
            _workbook = null;
            _changed = false;
            _dateStyle = null;
            _readSheet = null;
            _currentRow = null;
            _writeSheet = null;
        }

        /// <summary>The sheets, in workbook order, as rows with an empty SchemaName and the sheet's TableName. Throws FileNotFoundException when the file is missing.</summary>
        public override DataTable GetTables()
        {
            var workbook = Workbook(false);
            var tables = new DataTable("Tables");
            tables.Columns.Add(TableListColumns.Schema, typeof(string));
            tables.Columns.Add(TableListColumns.Name, typeof(string));
            for (var i = 0; i < workbook.NumberOfSheets; i++)
                tables.Rows.Add(string.Empty, workbook.GetSheetName(i));
            return tables;
        }

        #endregion

        #region Reading

        /// <summary>
        /// Applies the configuration (unless it is null) and opens its sheet for Read: the sheet
        /// named TableName, or the first sheet when no name is set (TableName then becomes its
        /// name). The first row names the columns (an empty name becomes ColumnN) and every value
        /// below is measured for MaxLength. With resetFields false the configuration's columns
        /// settings are applied to the columns read. Throws when the file or the sheet is missing.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            if (configuration != null)
                SetConfiguration(configuration);
            _errorLog.Clear();

            var workbook = Workbook(false);
            _readSheet = string.IsNullOrEmpty(_tableName) ? workbook.GetSheetAt(0) : workbook.GetSheet(_tableName);
            if (_readSheet == null)
                throw new ArgumentException("The workbook '" + FileName + "' has no sheet named '" + _tableName + "'.");
            _tableName = _readSheet.SheetName;

            var header = _readSheet.GetRow(_readSheet.FirstRowNum);
            var count = header == null ? 0 : Math.Max((int)header.LastCellNum, 0);
            _fields.Clear();
            for (var i = 0; i < count; i++)
            {
                var name = (CellValue(header.GetCell(i)) as string ?? string.Empty).Trim();
                AddField(name.Length > 0 ? name : "Column" + (i + 1), typeof(string));
            }
            for (var r = _readSheet.FirstRowNum + 1; r <= _readSheet.LastRowNum; r++)
            {
                var row = _readSheet.GetRow(r);
                if (row == null)
                    continue;
                foreach (var field in _fields)
                {
                    if (CellValue(row.GetCell(field.Ordinal)) is string text)
                        field.MaxLength = Math.Max(field.MaxLength, text.Length);
                }
            }
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);

            _readRowIndex = _readSheet.FirstRowNum;
            _currentRow = null;
        }

        /// <summary>Moves to the next row that holds a value, skipping empty ones; false at the end, or when ReadTable has not opened a sheet.</summary>
        public override bool Read()
        {
            if (_readSheet == null)
                return false;
            while (++_readRowIndex <= _readSheet.LastRowNum)
            {
                _currentRow = _readSheet.GetRow(_readRowIndex);
                if (_currentRow != null && _currentRow.Cells.Any(c => CellValue(c) is string text && text.Length > 0))
                    return true;
            }
            _currentRow = null;
            return false;
        }

        /// <summary>The cell of the current row at that column as a string (see the class comment); DBNull for a blank or missing cell, and for an error cell, which is also noted in ErrorLog.</summary>
        public override object Value(int ordinal)
        {
            var cell = _currentRow.GetCell(ordinal);
            if (cell != null && ResultType(cell) == CellType.Error)
                _errorLog.AppendLine(string.Format("Sheet '{0}', row {1}, column {2}: the cell holds an error value.",
                    _readSheet.SheetName, _readRowIndex + 1, ordinal + 1));
            return CellValue(cell);
        }

        private static CellType ResultType(ICell cell)
        {
            return cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
        }

        private static object CellValue(ICell cell)
        {
            if (cell == null)
                return DBNull.Value;
            switch (ResultType(cell))
            {
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell) && cell.DateCellValue.HasValue)
                        return Text.ToText(cell.DateCellValue.Value);
                    return cell.NumericCellValue.ToString("R", CultureInfo.InvariantCulture);
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                default:
                    return DBNull.Value;
            }
        }

        #endregion

        #region Writing

        /// <summary>
        /// Keeps the header row of the sheet named tableName and removes every row below it;
        /// InsertValues then writes from the second row on. Disconnect writes the workbook. Throws
        /// ArgumentException when the workbook has no such sheet.
        /// </summary>
        public override void TruncateTable(string schemaName, string tableName)
        {
            var sheet = Workbook(false).GetSheet(SheetName(tableName));
            if (sheet == null)
                throw new ArgumentException("The workbook '" + FileName + "' has no sheet named '" + tableName + "'.");
            for (var r = sheet.LastRowNum; r > sheet.FirstRowNum; r--)
            {
                var row = sheet.GetRow(r);
                if (row != null)
                    sheet.RemoveRow(row);
            }
            _writeSheet = sheet;
            _writeRowIndex = sheet.FirstRowNum + 1;
            _changed = true;
        }

        /// <summary>
        /// Creates the sheet named tableName in the workbook of the file (a new workbook when the
        /// file is missing; its other sheets are kept), in the place of a sheet of that name if
        /// there is one, and writes the field names in its first row. A name Excel does not accept (too long, or
        /// with []:*?/\) is made acceptable, and becomes this reader's TableName. The fields become
        /// this reader's fields. Nothing is asked; the result is always true. Disconnect writes the
        /// workbook.
        /// </summary>
        public override bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            var workbook = Workbook(true);
            var sheetName = SheetName(tableName);
            var index = workbook.GetSheetIndex(sheetName);
            if (index >= 0)
                workbook.RemoveSheetAt(index);
            _writeSheet = workbook.CreateSheet(sheetName);
            if (index >= 0)
                workbook.SetSheetOrder(sheetName, index);
            var header = _writeSheet.CreateRow(0);
            for (var i = 0; i < fields.Count; i++)
                header.CreateCell(i).SetCellValue(fields[i].Name);
            _writeRowIndex = 1;
            _changed = true;
            _tableName = sheetName;

            _fields.Clear();
            foreach (var field in fields)
                AddField(field.Name, typeof(string), field.MaxLength);
            return true;
        }

        /// <summary>
        /// Writes one row below the last one written to the sheet that CreateTable or
        /// TruncateTable opened: numbers as numeric cells, dates as date cells, booleans as
        /// boolean cells, null and DBNull as no cell, and anything else as text.
        /// </summary>
        public override void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            var row = _writeSheet.CreateRow(_writeRowIndex++);
            for (var i = 0; i < values.Count; i++)
            {
                var value = values[i];
                if (value == null || value is DBNull)
                    continue;
                var cell = row.CreateCell(i);
                switch (value)
                {
                    case DateTime date:
                        cell.SetCellValue(date);
                        cell.CellStyle = DateStyle();
                        break;
                    case bool flag:
                        cell.SetCellValue(flag);
                        break;
                    case sbyte _:
                    case byte _:
                    case short _:
                    case ushort _:
                    case int _:
                    case uint _:
                    case long _:
                    case ulong _:
                    case float _:
                    case double _:
                    case decimal _:
                        cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                        break;
                    default:
                        cell.SetCellValue(Text.ToText(value));
                        break;
                }
            }
        }

        private ICellStyle DateStyle()
        {
            if (_dateStyle == null)
            {
                _dateStyle = _workbook.CreateCellStyle();
                _dateStyle.DataFormat = _workbook.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
            }
            return _dateStyle;
        }

        private static string SheetName(string tableName)
        {
            return WorkbookUtil.CreateSafeSheetName(tableName);
        }

        #endregion

        /// <summary>
        /// The open workbook, read from the file when none is open. When the file is missing a
        /// new workbook is made if create is set; otherwise FileNotFoundException is thrown.
        /// </summary>
        private IWorkbook Workbook(bool create)
        {
            if (_workbook == null)
            {
                if (!File.Exists(FileName) && !create)
                    throw new FileNotFoundException("The file '" + FileName + "' was not found.", FileName);
                _workbook = File.Exists(FileName) ? OpenWorkbook() : CreateWorkbook();
            }
            return _workbook;
        }

        /// <summary>Reads the file into memory (sharing it, so a workbook open in Excel can be read) and opens the workbook it holds.</summary>
        private IWorkbook OpenWorkbook()
        {
            var memory = new MemoryStream();
            using (var file = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                file.CopyTo(memory);
            }
            memory.Position = 0;
            return CreateWorkbook(memory);
        }
    }
}
