using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using VelviNex.Data.Exceptions;

namespace gardelio.Data
{
    /// <summary>
    /// An Excel 2007 or later workbook (.xlsx, through NPOI XSSF). It reads and writes sheets as
    /// Excel does for .xls (see there); only the file format differs.
    /// </summary>
    public class Excel2007 : Excel
    {
        public override int RowLimit => 1048576;

        public Excel2007()
        {
        }

        /// <summary>
        /// Opens the workbook when the file exists, so a file that is not an .xlsx workbook (or is
        /// encrypted) fails here. A missing file is a new workbook to export to.
        /// </summary>
        public Excel2007(string fileName)
            : base(fileName)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.XLSX);

        /// <summary>Lets the workbook go without writing it, as when an export is cancelled: the file keeps what it held at the last Disconnect.</summary>
        public void Close()
        {
            Release();
        }

        protected override IWorkbook CreateWorkbook()
        {
            return new XSSFWorkbook();
        }

        /// <summary>
        /// The workbook the stream holds; a stream that is no .xlsx workbook throws
        /// Excel2007Exception (an encrypted one, which is no zip file, throws ZipException).
        /// </summary>
        protected override IWorkbook CreateWorkbook(Stream stream)
        {
            try
            {
                return new XSSFWorkbook(stream);
            }
            catch (Exception ex) when (!(ex is ICSharpCode.SharpZipLib.Zip.ZipException) && !(ex is IOException) && !(ex is UnauthorizedAccessException))
            {
                throw new Excel2007Exception(ex.Message, ex);
            }
        }
    }
}
