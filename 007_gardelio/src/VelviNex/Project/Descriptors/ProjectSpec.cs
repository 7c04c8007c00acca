using System.Collections.Generic;
using System.Xml.Serialization;
using VelviNex.Project.Descriptors.DataSource;
using VelviNex.Project.Descriptors.RunProject;

namespace VelviNex.Project.Descriptors
{
    /// <summary>
    /// The project file (.dmeproj): an XML document of this class, written by ProjectInfo.Save and
    /// read by ProjectInfo.Load and ProjectSpecHelper.LoadProject.
    /// </summary>
    [XmlRoot("Project")]
    public class ProjectSpec
    {
        public string Description { get; set; }

        public DataSourcesSpec DataSource { get; set; } = new DataSourcesSpec();

        public FinalExportSettingsSpec FinalExportSettings { get; set; } = new FinalExportSettingsSpec();

        public RunProjectSpec RunProject { get; set; } = new RunProjectSpec();

        /// <summary>The patterns and dictionaries of the project's profiles; null in files written without them.</summary>
        public ProfilerOptionsSpec ProfilerOptions { get; set; }

        /// <summary>The match scenario; null in files written without one.</summary>
        public global::VelviNex.Project.Descriptors.MatchDefinition.MatchDefinitionSpec MatchDefinition { get; set; }

        /// <summary>The pairs of sources to match; null in files written without them.</summary>
        public global::VelviNex.Project.Descriptors.SourcePairs.SourcePairsSpec MatchingDataSourcePairs { get; set; }

        /// <summary>The saved match results; null when there are none.</summary>
        public global::VelviNex.Project.Descriptors.MatchDefinition.MatchResultsSpec MatchResults { get; set; }
        /// <summary>The saved match groups table, under the project's data folder (where ResultsFilesPath points).</summary>
        public string DuplicateGroupsBaseName => System.IO.Path.Combine("results", "match_groups");

        /// <summary>The saved match pairs table, under the project's data folder.</summary>
        public string DuplicatePairsBaseName => System.IO.Path.Combine("results", "match_pairs");

        /// <summary>The address-verification settings; null in files written without them.</summary>
        public AddressVerificationSpec AddressVerification { get; set; }

        /// <summary>The master record rules of the saved results; null when there are none.</summary>
        public OverwriteRulesSpec MasterRecordDeterminant { get; set; }

        /// <summary>The overwrite rules of the saved results; null when there are none.</summary>
        public OverwriteRulesSpec MergeSettings { get; set; }
    }

    public class ProfilerOptionsSpec
    {
        [XmlArrayItem("Pattern")]
        public List<PatternSpec> Patterns { get; set; } = new List<PatternSpec>();

        /// <summary>The names of the selected ones of the program's own dictionaries.</summary>
        [XmlArrayItem("Dictionary")]
        public List<string> SelectedDictionaries { get; set; } = new List<string>();
    }

    /// <summary>A pattern of the profiles: its regular expression, name, type and whether it is used.</summary>
    public class PatternSpec
    {
        [XmlAttribute]
        public bool Selected { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public gardelio.Data.QualityII.RegexTypeGuesser.Types Type { get; set; }

        public string Expression { get; set; }
    }

    public class FinalExportSettingsSpec
    {
        /// <summary>Which data sets the final export includes, one flag per data source.</summary>
        [XmlArrayItem("Include")]
        public List<bool> DataSetsToInclude { get; set; } = new List<bool>();
    }

    public class DataSourcesSpec
    {
        [XmlArrayItem("DataSource")]
        public List<DataSourceSpec> DataSources { get; set; } = new List<DataSourceSpec>();
    }

    /// <summary>One data source: how to read it again and where its imported table is.</summary>
    public class DataSourceSpec
    {
        /// <summary>The name of the imported table.</summary>
        public string Name { get; set; }

        public string Alias { get; set; }

        public ReaderConfigurationSpec Configuration { get; set; }

        /// <summary>The folder that holds the imported table.</summary>
        public string ImportedDataFilesPath { get; set; }

        /// <summary>The file name base of the imported table.</summary>
        public string ImportedDataFileNameBase { get; set; }

        public bool ImportedSuccessfully { get; set; }

        /// <summary>What the Standardization tab does with each column.</summary>
        public ColumnTransformationsSpec StandardizedInfo { get; set; } = new ColumnTransformationsSpec();

        /// <summary>The merged fields of the transformed table.</summary>
        public MergeInfoSpec MergingInfo { get; set; } = new MergeInfoSpec();

        /// <summary>The file name base of the transformed table, in the imported table's folder; empty when the source is not transformed.</summary>
        public string TransformedDataFileNameBase { get; set; }
    }

    /// <summary>A reader configuration as the project file keeps it, with its columns.</summary>
    public class ReaderConfigurationSpec
    {
        public string DataSourceTypeDescription { get; set; }
        public string FileName { get; set; }
        public string TableName { get; set; }
        public string SchemaName { get; set; }
        public string SelectCmd { get; set; }
        public string ConfigurationString { get; set; }
        public string TableAlias { get; set; }
        public string OriginalTableName { get; set; }
        public string UntemplatedFileName { get; set; }
        public string UntemplatedTableName { get; set; }

        [XmlArrayItem("Field")]
        public List<FieldSpec> Fields { get; set; } = new List<FieldSpec>();
    }

    /// <summary>A column of a source: its name, the alias it is imported under and whether it is imported.</summary>
    public class FieldSpec
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Alias { get; set; }

        [XmlAttribute]
        public bool Included { get; set; } = true;
    }
}
