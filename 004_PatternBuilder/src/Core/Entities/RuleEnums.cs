using System;
namespace PatternBuilder.Core.Entities
{
    /// <summary>
    /// Тип правила, по которому оно работает с рег выражением и/или словарем
    /// </summary>
    public enum RuleMatchType
    {
        /// <summary>
        /// Словарное слово
        /// </summary>
        VocabularyWord = 1,

        /// <summary>
        /// Рег выражение
        /// </summary>
        RegEx = 2
    }

    /// <summary>
    /// Состояния правил
    /// </summary>
    [Flags]
    public enum RuleState
    {
        /// <summary>
        /// Не использовано
        /// </summary>
        NotAssociated = 0,

        /// <summary>
        /// Принято
        /// </summary>
        Accepted = 3,

        /// <summary>
        /// Использовано
        /// </summary>
        Associated = 1,

        /// <summary>
        /// Не актуально
        /// </summary>
        NotActual = 4,
    }

    /// <summary>
    /// Типы правил
    /// </summary>
    public enum RuleType
    {
        /// <summary>
        /// Обычное
        /// </summary>
        Normal,

        /// <summary>
        /// Исключающее
        /// </summary>
        Excluding,

        /// <summary>
        /// Игнорирующее
        /// </summary>
        Ignoring
    }
}
