using System;
namespace PatternBuilder.Core.Utils.Attributes
{
    /// <summary>
    /// Условие поиска. Соответствует стандартному T-SQL набору условий
    /// </summary>
    [Serializable]
    public enum FilterCondition
    {
        /// <summary>
        /// Условие задается сырым набором данных через свойство Condition.
        /// Например: [NODE_XML].exist(N'Patterns/Pattern[@ID=sql:column("NODE_ID")]')=1
        /// </summary>
        Raw = 0,

        /// <summary>
        /// Равно
        /// </summary>
        EqualTo = 1,

        /// <summary>
        /// Не равно
        /// </summary>
        NotEqualTo = 2,

        /// <summary>
        /// Меньше
        /// </summary>
        LessThan = 3,

        /// <summary>
        /// Меньше или равно
        /// </summary>
        LessThanOrEqual = 4,

        /// <summary>
        /// Больше
        /// </summary>
        MoreThan = 5,

        /// <summary>
        /// Больше или равно
        /// </summary>
        MoreThanOrEqual = 6,

        /// <summary>
        /// Похоже
        /// </summary>
        Like = 7,

        /// <summary>
        /// Не похоже
        /// </summary>
        NotLike = 8,

        /// <summary>
        /// Значение не определено (во всех смыслах)
        /// </summary>
        Null = 9,

        /// <summary>
        /// Значение определено
        /// </summary>
        NotNull = 10,

        /// <summary>
        /// Входит в набор данных.
        /// </summary>
        In = 11,

        /// <summary>
        /// Не входит в набор данных
        /// </summary>
        NotIn = 12,

        /// <summary>
        /// Есть в наборе данных
        /// </summary>
        Exists = 13,

        /// <summary>
        /// Нет в наборе данных
        /// </summary>
        NotExists = 14,

        /// <summary>
        /// Начинается с
        /// </summary>
        StartsWith = 15,
    }

    /// <summary>
    /// Field data types. Unknown is -1 and the rest start at 1, so 0 matches no member and
    /// default(FieldType) is not a valid type. Every member has an explicit value, so stored
    /// numbers keep their meaning if members are reordered.
    /// </summary>
    [Serializable]
    public enum FieldType
    {
        /// <summary>
        /// Тип не определен
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Строка
        /// </summary>
        String = 1,

        /// <summary>
        /// Целое
        /// </summary>
        Int32 = 2,

        /// <summary>
        /// Дата
        /// </summary>
        DateTime = 3,

        /// <summary>
        /// Вещественное
        /// </summary>
        Double = 4,

        /// <summary>
        /// Бинарное
        /// </summary>
        Boolean = 5,

        /// <summary>
        /// Десятичное фиксированное
        /// </summary>
        Decimal = 6,

        /// <summary>
        /// Целое, но длинное
        /// </summary>
        Int64 = 7
    }
}
