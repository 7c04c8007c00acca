using System;
using System.Xml.Serialization;
namespace PatternBuilder.Core.Utils.Attributes.Sorting
{
    /// <summary>
    /// Порядок сортировки
    /// </summary>
    [Serializable]
    [XmlRoot]
    public enum SortOrder
    {
        /// <summary>
        /// Без сортировки
        /// </summary>
        None = 0,

        /// <summary>
        /// По возрастанию
        /// </summary>
        Ascending = 1,

        /// <summary>
        /// По убыванию
        /// </summary>
        Descending = 2
    }
}
