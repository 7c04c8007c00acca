using System.Data;
namespace PatternBuilder.RegExpEditor.RegexpStorage
{
    /// <summary>
    /// Regexp storage table.
    /// </summary>
    public interface IRegexpStorageTable
    {
        /// <summary>
        /// Creates the table.
        /// </summary>
        /// <returns>
        /// The <strong>System.Data.DataTable</strong>.
        /// </returns>
        DataTable CreateTable();

        /// <summary>
        /// To table.
        /// </summary>
        /// <returns>
        /// The <see cref="DataTable"/>.
        /// </returns>
        DataTable ToTable();

        /// <summary>
        /// From table.
        /// </summary>
        /// <param name="dataTable">
        /// The data table.
        /// </param>
        void FromTable(DataTable dataTable);

        /// <summary>
        /// Load regexp predefined values from constants
        /// </summary>
        void LoadPredefinedValues();

        /// <summary>
        /// From xml.
        /// </summary>
        /// <param name="xml">The xml.</param>
        void FromXml(string xml);

        /// <summary>
        /// To xml.
        /// </summary>
        /// <returns>System.String.</returns>
        string ToXml();
    }
}
