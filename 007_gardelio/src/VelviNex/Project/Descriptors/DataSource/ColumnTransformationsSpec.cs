using System.Collections.Generic;
using System.Xml.Serialization;

namespace VelviNex.Project.Descriptors.DataSource
{
    /// <summary>The column transformations of a source as the project file keeps them.</summary>
    public class ColumnTransformationsSpec
    {
        [XmlArrayItem("Transformation")]
        public List<ColumnTransformationSpec> Transformations { get; set; } = new List<ColumnTransformationSpec>();
    }

    /// <summary>
    /// The transformation of one column. ProperCase is the settings as text ("+ Mc O' De [AB]",
    /// "-" when off); CharactersToReplace and WordSmith sum up StringsToReplace and the WordSmith
    /// dictionary (its number of entries, "0" without one) for a reader of the file.
    /// </summary>
    public class ColumnTransformationSpec
    {
        [XmlAttribute] public string FieldName { get; set; } = string.Empty;
        [XmlAttribute] public string Type { get; set; } = string.Empty;
        [XmlAttribute] public string TypeSource { get; set; } = string.Empty;
        [XmlAttribute] public bool CopyField { get; set; }
        [XmlAttribute] public bool UpperCase { get; set; }
        [XmlAttribute] public bool LowerCase { get; set; }
        [XmlAttribute] public bool ChangeCase { get; set; }
        [XmlAttribute] public string ProperCase { get; set; } = "-";
        [XmlAttribute] public bool RemoveNonPrintableCharacters { get; set; }
        [XmlAttribute] public string ReplacementForNonPrintableCharacters { get; set; } = string.Empty;
        [XmlAttribute] public string CharactersToRemove { get; set; } = string.Empty;
        [XmlAttribute] public bool RemoveDigits { get; set; }
        [XmlAttribute] public bool RemoveLetters { get; set; }
        [XmlAttribute] public string ReplacementForEmptyValues { get; set; } = string.Empty;
        [XmlAttribute] public string CharactersToReplace { get; set; } = string.Empty;
        [XmlAttribute] public bool RemoveSpaces { get; set; }
        [XmlAttribute] public bool RemoveLeadingSpaces { get; set; }
        [XmlAttribute] public bool RemoveTrailingSpaces { get; set; }
        [XmlAttribute] public bool ReplaceOsWithZeros { get; set; }
        [XmlAttribute] public bool ReplaceZerosWithOs { get; set; }
        [XmlAttribute] public string WordSmith { get; set; } = "0";

        [XmlArrayItem("Replace")]
        public List<StringReplacementSpec> StringsToReplace { get; set; } = new List<StringReplacementSpec>();

        public RegexSpec Regex { get; set; } = new RegexSpec();

        public WordSmithSpec WordSmithDictionary { get; set; } = new WordSmithSpec();

        public string Note { get; set; } = string.Empty;
    }

    /// <summary>A string to replace and its replacement.</summary>
    public class StringReplacementSpec
    {
        [XmlAttribute] public string Text { get; set; } = string.Empty;
        [XmlAttribute] public string Replacement { get; set; } = string.Empty;
    }

    /// <summary>A column's regular expression, its output format and the choices made for its groups.</summary>
    public class RegexSpec
    {
        [XmlAttribute] public string Expression { get; set; } = string.Empty;
        [XmlAttribute] public string FormatExpression { get; set; } = string.Empty;
        [XmlAttribute] public string FormattedFieldName { get; set; } = string.Empty;
        [XmlAttribute] public bool UseAdvancedFunctionality { get; set; }

        [XmlArrayItem("Group")]
        public List<RegexGroupSpec> Groups { get; set; } = new List<RegexGroupSpec>();
    }

    /// <summary>An output of a regular expression (a group by its name, or the formatted output) and whether and where it is a column.</summary>
    public class RegexGroupSpec
    {
        [XmlAttribute] public string Name { get; set; } = string.Empty;
        [XmlAttribute] public bool Include { get; set; } = true;
        [XmlAttribute] public int Order { get; set; }
    }

    /// <summary>A column's WordSmith dictionary: its file, how phrases are found, what is done with them, and its entries.</summary>
    public class WordSmithSpec
    {
        [XmlAttribute] public string FileName { get; set; } = string.Empty;
        [XmlAttribute] public int MaxCount { get; set; }
        [XmlAttribute] public string Separators { get; set; } = string.Empty;
        [XmlAttribute] public string ReplacementType { get; set; } = string.Empty;

        [XmlArrayItem("Entry")]
        public List<WordSmithEntrySpec> Entries { get; set; } = new List<WordSmithEntrySpec>();
    }

    /// <summary>An entry of a WordSmith dictionary.</summary>
    public class WordSmithEntrySpec
    {
        [XmlAttribute] public string Words { get; set; } = string.Empty;
        [XmlAttribute] public string Replacement { get; set; } = string.Empty;
        [XmlAttribute] public string NewColumnName { get; set; } = string.Empty;
        [XmlAttribute] public int Priority { get; set; }
        [XmlAttribute] public bool ToDelete { get; set; }
    }

    /// <summary>The merged fields of a source as the project file keeps them.</summary>
    public class MergeInfoSpec
    {
        [XmlArrayItem("MergedField")]
        public List<MergedFieldSpec> MergedFields { get; set; } = new List<MergedFieldSpec>();
    }

    /// <summary>A merged field: its name, delimiter, the most non-empty values it takes (0 for all) and its fields.</summary>
    public class MergedFieldSpec
    {
        [XmlAttribute] public string Name { get; set; } = string.Empty;
        [XmlAttribute] public string Delimiter { get; set; } = " ";
        [XmlAttribute] public int OnlyFirstNotEmptyCount { get; set; }

        [XmlArrayItem("Field")]
        public List<string> Fields { get; set; } = new List<string>();
    }
}
