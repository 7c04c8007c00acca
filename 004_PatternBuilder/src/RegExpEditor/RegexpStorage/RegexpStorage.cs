using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace PatternBuilder.RegExpEditor.RegexpStorage
{
    /// <summary>
    /// The patterns of one project and the links of its compound patterns. DataContext works
    /// straight on the two tables once the storage is set as DataContext.ProjectSpecificRegexpStorage.
    /// The storage is kept as one XML file in the project's folder: Save writes both tables, Load
    /// reads them back; a project that has none starts with the predefined patterns.
    /// </summary>
    public class RegexpStorage
    {
        /// <summary>
        /// Name of the storage's file in a project folder.
        /// </summary>
        public const string FileName = "Patterns.xml";

        public RegexpStorage()
        {
            RegexpTable = new RegexpsTable();
            RegexpRelationTable = new RegexpRelationsTable();
        }

        public RegexpsTable RegexpTable { get; private set; }

        public RegexpRelationsTable RegexpRelationTable { get; private set; }

        /// <summary>
        /// Adds the predefined patterns and their links (files beside the program) to both tables.
        /// </summary>
        public void LoadPredefinedValues()
        {
            RegexpTable.LoadPredefinedValues();
            RegexpRelationTable.LoadPredefinedValues();
        }

        /// <summary>
        /// Both tables as one XML document.
        /// </summary>
        public string ToXml()
        {
            var document = new XElement(GetType().Name,
                new XElement(RegexpStorageFieldNames.Regexps.ToString(), XElement.Parse(RegexpTable.ToXml())),
                new XElement(RegexpStorageFieldNames.RegexpRelations.ToString(), XElement.Parse(RegexpRelationTable.ToXml())));
            return document.ToString();
        }

        /// <summary>
        /// Replaces both tables with those of the XML that ToXml writes.
        /// </summary>
        public void FromXml(string xml)
        {
            XElement document;
            using (var reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                document = XElement.Load(reader);
            }

            RegexpTable.FromXml(InnerXml(document, RegexpStorageFieldNames.Regexps));
            RegexpRelationTable.FromXml(InnerXml(document, RegexpStorageFieldNames.RegexpRelations));
        }

        /// <summary>
        /// Writes the storage into the folder, replacing an earlier file.
        /// </summary>
        public void Save(string folder)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, FileName), ToXml());
        }

        /// <summary>
        /// The storage kept in the folder; when the folder has none, a new storage with the
        /// predefined patterns.
        /// </summary>
        public static RegexpStorage Load(string folder)
        {
            var storage = new RegexpStorage();
            string fileName = Path.Combine(folder, FileName);
            if (File.Exists(fileName))
            {
                storage.FromXml(File.ReadAllText(fileName));
            }
            else
            {
                storage.LoadPredefinedValues();
            }

            return storage;
        }

        private static string InnerXml(XElement document, RegexpStorageFieldNames part)
        {
            XElement table = document.Element(part.ToString())?.Elements().FirstOrDefault();
            if (table == null)
            {
                throw new InvalidDataException("The pattern storage has no " + part + ".");
            }

            return table.ToString();
        }
    }
}
