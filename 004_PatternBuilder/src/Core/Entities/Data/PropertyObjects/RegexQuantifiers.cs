namespace PatternBuilder.Core.Entities.Data.PropertyObjects
{
    /// <summary>
    /// Определяет реакцию сопв на действия с родительской блокировкой. (является/не
    /// является обязательным, повторяемым и т.п.)
    /// </summary>
    public enum RegexQuantifiers
    {
        /// <summary>
        /// Не уточнено. Поведение по умолчанию
        /// </summary>
        None = 0,

        /// <summary>
        /// Включается столько раз, сколько в блокировке есть соответствий
        /// </summary>
        ZeroOrMore = 1,

        /// <summary>
        /// Присутствует хотя бы одно раза (т.е. число раз >= 1)
        /// </summary>
        OneOrMore = 2,

        /// <summary>
        /// Блокировка существует 0 или 1 раз
        /// </summary>
        ZeroOrOne = 3,

        /// <summary>
        /// Число раз из указанного диапазона
        /// </summary>
        FromNtoM = 4,

        /// <summary>
        /// Минимальное число раз для успешного завершения работы сопв
        /// </summary>
        AtLeastN = 5,

        /// <summary>
        /// Точное число раз для успешного завершения работы сопв
        /// </summary>
        ExactlyN = 6
    }
}
