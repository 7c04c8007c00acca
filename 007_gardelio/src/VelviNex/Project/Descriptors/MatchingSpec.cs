using System.Collections.Generic;
using System.Xml.Serialization;

namespace VelviNex.Project.Descriptors
{
    /// <summary>The matching part of a project file: the scenario, the scenario of the saved results, and those results' files.</summary>
    public class MatchingSpec
    {
        public ScenarioSpec Scenario { get; set; }

        /// <summary>The scenario the saved results were made with; null when there are none.</summary>
        public ScenarioSpec SavedResultsScenario { get; set; }

        /// <summary>The folder of the saved result tables; null when there are none.</summary>
        public string ResultsFilesPath { get; set; }

        /// <summary>The number of records of each source when the saved results were made.</summary>
        [XmlArrayItem("Count")]
        public List<int> ResultsRecordCounts { get; set; }
    }

    /// <summary>A match scenario: the source pairs, the field mapping, the definitions and the run settings.</summary>
    public class ScenarioSpec
    {
        public bool AllRecordsInGoupMustBeSimilar { get; set; }
        public bool AutogenerateReport { get; set; }
        public int MaxMatchesForOneRow { get; set; }
        public int MaxMatchesPerGroup { get; set; }
        public string LastRunHash { get; set; }

        [XmlArrayItem("Pair")]
        public List<SourcePairSpec> Pairs { get; set; } = new List<SourcePairSpec>();

        [XmlArrayItem("Row")]
        public List<MappingRowSpec> Mapping { get; set; } = new List<MappingRowSpec>();

        [XmlArrayItem("Definition")]
        public List<DefinitionSpec> Definitions { get; set; } = new List<DefinitionSpec>();
    }

    public class SourcePairSpec
    {
        [XmlAttribute] public string A { get; set; }
        [XmlAttribute] public string B { get; set; }
    }

    public class FieldMapSpec
    {
        [XmlAttribute] public string Table { get; set; }
        [XmlAttribute] public string Field { get; set; }
    }

    public class MappingRowSpec
    {
        [XmlAttribute] public bool Include { get; set; }

        [XmlElement("Field")]
        public List<FieldMapSpec> Fields { get; set; } = new List<FieldMapSpec>();
    }

    public class DefinitionSpec
    {
        [XmlElement("Criteria")]
        public List<CriteriaSpec> Criteria { get; set; } = new List<CriteriaSpec>();
    }

    /// <summary>A criterion: its fields and its options (see gardelio.Matching.MatchCriteria).</summary>
    public class CriteriaSpec
    {
        [XmlElement("Field")]
        public List<FieldMapSpec> Fields { get; set; } = new List<FieldMapSpec>();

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
}
