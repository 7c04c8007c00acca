using System.Runtime.Serialization;
namespace PatternBuilder.Core.Common
{
    /// <summary>
    /// Тип соединения
    /// </summary>
    [DataContract]
    public enum FilterJoinType
    {
        /// <summary>
        /// Не определено
        /// </summary>
        [EnumMember]
        NotDefined = 0,
        /// <summary>
        /// И
        /// </summary>
        [EnumMember]
        And = 1,
        /// <summary>
        /// Или
        /// </summary>
        [EnumMember]
        Or = 2
    }
}
