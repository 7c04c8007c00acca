using System.Collections.Generic;
using System.Xml.Serialization;
using gardelio.AddressVerification;

namespace VelviNex.Project.Descriptors
{
    /// <summary>The address-verification settings of a project: which parts of a verified address are columns, in which order.</summary>
    public class AddressVerificationSpec
    {
        [XmlArrayItem("Column")]
        public List<CassOutputColumnSpec> OutputColumns { get; set; } = new List<CassOutputColumnSpec>();
    }

    public class CassOutputColumnSpec
    {
        [XmlAttribute]
        public CassOutputParts Part { get; set; }

        [XmlAttribute]
        public bool Include { get; set; }

        [XmlAttribute]
        public int Order { get; set; }
    }
}
