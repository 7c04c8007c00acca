using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace VelviNex.Project.Descriptors.SourcePairs
{
    /// <summary>
    /// The pairs of data sources to match, as the pairs grid shows them: the sources (by alias)
    /// and, for row i and column j at or below the diagonal, whether they are matched.
    /// </summary>
    public class SourcePairsSpec
    {
        [XmlArrayItem("Name")]
        public List<string> TableNames { get; set; } = new List<string>();

        [XmlElement("Pair")]
        public List<SourcePairSpec> Pairs { get; set; } = new List<SourcePairSpec>();

        [XmlIgnore]
        public int Count => TableNames.Count;

        /// <summary>Whether sources i and j are matched; cells above the diagonal are false.</summary>
        public bool this[int i, int j] => j <= i && Pairs.Any(p =>
            Same(p.A, TableNames[i]) && Same(p.B, TableNames[j]) || Same(p.A, TableNames[j]) && Same(p.B, TableNames[i]));

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    public class SourcePairSpec
    {
        [XmlAttribute] public string A { get; set; }
        [XmlAttribute] public string B { get; set; }
    }
}
