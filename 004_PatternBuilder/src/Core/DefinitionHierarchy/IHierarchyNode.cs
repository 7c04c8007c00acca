using PatternBuilder.Core.DefinitionHierarchy;
using System;
using System.Collections.Generic;
namespace PatternBuilder.Core.DefinitionHierarchy
{
    /// <summary>
    /// Интерфейс узла дерева пользовательских атрибутов.
    /// </summary>
    public interface IHierarchyNode
    {
        /// <summary>
        /// Название узла.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Ид узла представления.
        /// </summary>
        int UiId { get; set; }

        /// <summary>
        /// Ид узла в базе данных.
        /// </summary>
        Guid DbId { get; set; }

        /// <summary>
        /// Ид правила 
        /// </summary>
        Guid RuleId { get; set; }

        /// <summary>
        /// Ид родительского узла в представлении.
        /// </summary>
        int UiParentNodeId { get; set; }

        /// <summary>
        /// Ид родительского узла в базе данных.
        /// </summary>
        Guid? DbParentNodeId { get; set; }

        /// <summary>
        /// Индекса картинки.
        /// </summary>
        long ImageIndex { get; }

        /// <summary>
        /// Родительский узел.
        /// </summary>
        IHierarchyNode Parent { get; set; }

        /// <summary>
        /// Привязанный элемент.
        /// </summary>
        IHierarchyNode LinkedItem { get; set; }

        /// <summary>
        /// Дочерние узлы.
        /// </summary>
        SortedDictionary<string, IHierarchyNode> ChildNodes { get; }

        /// <summary>
        /// Исключен ли элемент из процесса обработки.
        /// </summary>
        bool IsExcluded { get; }

        /// <summary>
        /// Уровень.
        /// </summary>
        int Level { get; }

        /// <summary>
        /// Позиция узла в папке.
        /// </summary>
        int Position { get; }

        /// <summary>
        /// Указывает на то, какой будет следующий блок.
        /// </summary>
        int StartPosition { get; set; }

        /// <summary>
        /// Сообщение об ошибки при компиляции правила.
        /// </summary>
        string Error { get; set; }

        /// <summary>
        /// Порядок в иерархии.
        /// </summary>
        int IndexX { get; set; }

        /// <summary>
        /// Строка с регуляркой.
        /// </summary>
        string Definitions { get; set; }

        /// <summary>
        /// Преобразование.
        /// </summary>
        string Conversion { get; set; }

        /// <summary>
        /// Результат после обработки правила.
        /// </summary>
        string Output { get; set; }

        /// <summary>
        /// Результат после обработки правила с русскоязычными именами.
        /// </summary>
        string OutputNames { get; set; }

        /// <summary>
        /// Название типа.
        /// </summary>
        string TypeName { get; }

        /// <summary>
        /// Возвращает корневой узел.
        /// </summary>
        /// <returns>Корневой узел.</returns>
        IHierarchyNode GetRootNode();

        /// <summary>
        /// Данные, которые можно сохранить в узле.
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// If the node provides a suggestion.
        /// </summary>
        bool IsSuggested { get; set; }

        /// <summary>
        /// Counts how many parents there are from root to this node. Inclusive.
        /// </summary>
        byte ParentsCount { get; set; }
    }

    /// <summary>
    /// Типы узлов.
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// Не определено.
        /// </summary>
        None = 0,

        /// <summary>
        /// Регулярное выражение.
        /// </summary>
        Regexp = 3,

        /// <summary>
        /// Атрибут.
        /// </summary>
        Attribute = 2,

        /// <summary>
        /// Определение.
        /// </summary>
        Definition = 1,

        /// <summary>
        /// Словарное слово.
        /// </summary>
        VocabularyWord = 5,

        /// <summary>
        /// Колонка.
        /// </summary>
        Column = 6,
    }
}
