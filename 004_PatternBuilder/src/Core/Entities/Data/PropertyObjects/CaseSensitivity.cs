namespace PatternBuilder.Core.Entities.Data.PropertyObjects
{
    /// <summary>
    /// Определяет чувствительность к регистру
    /// </summary>
    public enum CaseSensitivity
    {
        /// <summary>
        /// Не уточнено. Поведение по умолчанию
        /// </summary>
        None = 0,

        /// <summary>
        /// С учетом регистра
        /// </summary>
        Sensitive = 1,

        /// <summary>
        /// Без учета регистра
        /// </summary>
        Insensitive = 2
    }
}
