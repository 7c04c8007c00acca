using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace VelviNex.Project.Descriptors.MatchDefinition
{
    /// <summary>A project's match scenario as its file keeps it: the field mapping, the definitions and the run settings.</summary>
    public class MatchDefinitionSpec
    {
        public MappedFieldsSpec MappedFields { get; set; } = new MappedFieldsSpec();

        public DefinitionsSpec Definitions { get; set; } = new DefinitionsSpec();

        public bool AllRecordsInGoupMustBeSimilar { get; set; }
        public bool AutogenerateReport { get; set; }
        public int MaxMatchesForOneRow { get; set; }
        public int MaxMatchesPerGroup { get; set; }
        public string LastRunHash { get; set; }
    }

    public class MappedFieldsSpec
    {
        [XmlElement("MappedField")]
        public List<MappedFieldSpec> MappedFields { get; set; } = new List<MappedFieldSpec>();
    }

    /// <summary>A row of the field mapping: the field of each table mapped in it, by table name, and whether it is output.</summary>
    public class MappedFieldSpec
    {
        [XmlAttribute]
        public bool Include { get; set; }

        [XmlIgnore]
        public Dictionary<string, string> MappedFields { get; set; } = new Dictionary<string, string>();

        /// <summary>MappedFields as the file keeps them.</summary>
        [XmlElement("Field")]
        public TableFieldSpec[] Fields
        {
            get => TableFieldSpec.From(MappedFields);
            set => MappedFields = TableFieldSpec.ToDictionary(value);
        }
    }

    public class DefinitionsSpec
    {
        [XmlElement("Definition")]
        public List<DefinitionSpec> Definitions { get; set; } = new List<DefinitionSpec>();
    }

    public class DefinitionSpec
    {
        [XmlElement("MatchCriteria")]
        public List<MatchCriteriaSpec> MatchCriteriaList { get; set; } = new List<MatchCriteriaSpec>();
    }

    /// <summary>A criterion: the field it compares in each table, by table name, and its options (see gardelio.Matching.MatchCriteria).</summary>
    public class MatchCriteriaSpec
    {
        [XmlIgnore]
        public Dictionary<string, string> TableFieldDictionary { get; set; } = new Dictionary<string, string>();

        /// <summary>TableFieldDictionary as the file keeps it.</summary>
        [XmlElement("Field")]
        public TableFieldSpec[] Fields
        {
            get => TableFieldSpec.From(TableFieldDictionary);
            set => TableFieldDictionary = TableFieldSpec.ToDictionary(value);
        }

        public bool Include { get; set; }
        public bool NoCase { get; set; }
        public bool AlphanumericOnly { get; set; }
        public bool RemoveDiacritics { get; set; }
        public bool PermissiveFirstEmpty { get; set; }
        public bool PermissiveBothEmpty { get; set; }
        public bool Permissive5MatchingTwoFieldsNonEmpty { get; set; }
        public int GroupId { get; set; }
        public int CrossColumnGroupId { get; set; }
        public bool CrossColumnNonMatch { get; set; }
        public bool EmptyToMinScore { get; set; }
        public bool WordOrderIrregularity { get; set; }
        public double Level { get; set; }
        public int GroupWeight { get; set; }
        public int MaxEmptyWeight { get; set; }
    }

    /// <summary>A table's field.</summary>
    public class TableFieldSpec
    {
        [XmlAttribute] public string Table { get; set; }
        [XmlAttribute] public string Field { get; set; }

        internal static TableFieldSpec[] From(Dictionary<string, string> fields) =>
            fields.Select(f => new TableFieldSpec { Table = f.Key, Field = f.Value }).ToArray();

        internal static Dictionary<string, string> ToDictionary(TableFieldSpec[] fields)
        {
            var dictionary = new Dictionary<string, string>();
            foreach (var field in fields ?? new TableFieldSpec[0])
                dictionary[field.Table] = field.Field;
            return dictionary;
        }
    }

    /// <summary>The saved match results: the scenario they were made with, their folder, and whether the sources have not changed since.</summary>
    public class MatchResultsSpec
    {
        public MatchDefinitionSpec MatchDefinition { get; set; }

        public SourcePairs.SourcePairsSpec MatchingDataSourcePairs { get; set; }

        public string ResultsFilesPath { get; set; }

        public bool InputDataConsistent { get; set; }
    }
}
