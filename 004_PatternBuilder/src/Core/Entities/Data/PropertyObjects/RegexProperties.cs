using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using PatternBuilder.Core.Helpers;

namespace PatternBuilder.Core.Entities.Data.PropertyObjects
{
    /// <summary>
    /// How a child pattern is used inside a compound pattern: its quantifier (with From and To
    /// for the counted ones), greediness, case sensitivity and an optional named group. Stored
    /// with the relation as the XML this class serializes to; every change raises
    /// PropertyChanged.
    /// </summary>
    public class RegexProperties : PropertiesBase
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(RegexProperties));

        public RegexProperties()
        {
            Greedy = true;
        }

        public RegexQuantifiers Quantifier
        {
            get { return GetValue<RegexQuantifiers>("Quantifier"); }
            set { SetValue("Quantifier", value); }
        }

        public int From
        {
            get { return GetValue<int>("From"); }
            set { SetValue("From", value); }
        }

        public int To
        {
            get { return GetValue<int>("To"); }
            set { SetValue("To", value); }
        }

        /// <summary>
        /// A greedy quantifier takes as many repetitions as it can; true unless set otherwise.
        /// </summary>
        public bool Greedy
        {
            get { return GetValue<bool>("Greedy"); }
            set { SetValue("Greedy", value); }
        }

        public CaseSensitivity CaseSensitivity
        {
            get { return GetValue<CaseSensitivity>("CaseSensitivity"); }
            set { SetValue("CaseSensitivity", value); }
        }

        /// <summary>
        /// Whether the pattern is put into a group named GroupName.
        /// </summary>
        public bool AddName
        {
            get { return GetValue<bool>("AddName"); }
            set { SetValue("AddName", value); }
        }

        public string GroupName
        {
            get { return GetValue<string>("GroupName"); }
            set { SetValue("GroupName", value); }
        }

        /// <summary>
        /// Reads the XML that ToXml writes; empty text gives the defaults.
        /// </summary>
        public static RegexProperties FromXml(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return new RegexProperties();
            }

            using (var reader = new XmlTextReader(new StringReader(xml)) { XmlResolver = null, DtdProcessing = DtdProcessing.Prohibit })
            {
                return (RegexProperties)Serializer.Deserialize(reader);
            }
        }

        public string ToXml()
        {
            using (var writer = new StringWriter())
            {
                Serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        /// <summary>
        /// The expression with these properties applied.
        /// </summary>
        public string Applay(string expression)
        {
            return RegexHelper.ApplyRegexPropertiesToRegex(expression, this);
        }
    }
}
