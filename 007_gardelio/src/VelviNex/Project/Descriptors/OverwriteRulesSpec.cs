using System.Collections.Generic;
using System.Xml.Serialization;

namespace VelviNex.Project.Descriptors
{
    /// <summary>Survivorship rules of the project file (master record or overwrite), in their order.</summary>
    public class OverwriteRulesSpec
    {
        [XmlArrayItem("Rule")]
        public List<OverwriteRuleSpec> Rules { get; set; } = new List<OverwriteRuleSpec>();
    }

    public class OverwriteRuleSpec
    {
        [XmlAttribute]
        public string FieldName { get; set; }

        [XmlAttribute]
        public string Operation { get; set; }

        [XmlAttribute]
        public string OverwriteIf { get; set; }

        [XmlAttribute]
        public string DoNotOverwriteIf { get; set; }

        [XmlAttribute]
        public bool OverwriteOnlyEmptyValues { get; set; }

        [XmlAttribute]
        public bool OverwriteWithEmptyValues { get; set; }
    }
}
