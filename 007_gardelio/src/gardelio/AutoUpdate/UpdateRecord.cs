using System.Runtime.Serialization;

namespace gardelio.AutoUpdate
{
    /// <summary>A version the update service offers and the files it is downloaded as.</summary>
    [DataContract]
    public class UpdateRecord
    {
        /// <summary>A four-part version ("1.2.3.4").</summary>
        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string[] FileUrls { get; set; }
    }
}
