using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace gardelio.XtraGridHelper
{
    /// <summary>A table written as XML: a record element named after the table per row, an element per column.</summary>
    public static class Container2CoordsHelper
    {
        /// <summary>Writes every record of the table into the file (replaced), as the XML reader reads it back.</summary>
        public static void Save(IContainer2CoordsMapper mapper, string tableName, string fileName)
        {
            var recordName = XmlConvert.EncodeLocalName(tableName);
            var columnNames = Enumerable.Range(0, mapper.ColumnCount).Select(c => XmlConvert.EncodeLocalName(mapper.GetColumnName(c))).ToList();
            var root = new XElement("Data");
            for (var row = 0; row < mapper.RecordCount; row++)
            {
                root.Add(new XElement(recordName, columnNames.Select((name, column) =>
                    new XElement(name, Convert.ToString(mapper.GetData(row, column), System.Globalization.CultureInfo.InvariantCulture)))));
            }
            new XDocument(root).Save(fileName);
        }
    }
}
