using System;

namespace VelviNex.Data.Exceptions
{
    /// <summary>A file that cannot be read as an Excel 2007 (.xlsx) workbook.</summary>
    public class Excel2007Exception : Exception
    {
        public Excel2007Exception(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
