using System.Collections.Generic;
using System.ServiceModel;
using PatternBuilder.BusinessLayer.Entities;
using PatternBuilder.BusinessLayer.RegularExpression;
using PatternBuilder.BusinessLayer.RegularExpression.Generator;
using PatternBuilder.Core.Utils.Attributes;
using PatternBuilder.Core.Extensions;
using PatternBuilder.Core.Trees;
using log4net;
using PatternBuilder.Storage.MsSqlStorage;
namespace PatternBuilder.BusinessLayer.Services
{
    using System;
    using System.Collections.Generic;

    using PatternBuilder.BusinessLayer.RegularExpression;
    using PatternBuilder.Core.Entities;
    using PatternBuilder.Core.Entities.Data;
    using PatternBuilder.Core.Extensions;
    using PatternBuilder.Core.Trees;
    using PatternBuilder.Core.Utils;
    using PatternBuilder.Core.Utils.Attributes;
    using PatternBuilder.Storage.MsSqlStorage;

    /// <summary>
    /// Сервис для работы с записями рег выражений
    /// </summary>
    [ServiceContract]
    public interface IBaseService<T, TKey>
    {
        /// <summary>
        /// Задача получения записи по id
        /// </summary>
        /// <param name="id">Id записи</param>
        [OperationContract]
        T GetById(TKey id);

        /// <summary>
        /// Задача обновления записи
        /// </summary>
        /// <param name="data">Запись, которая сохраняется</param>
        [OperationContract]
        void Update(T data);

        /// <summary>
        /// Задача удаления регулярок с указанными идентификаторами
        /// </summary>
        /// <param name="ids">Список идентификаторов</param>
        [OperationContract]
        void Delete(Guid[] ids);

        /// <summary>
        /// Задача добавления записи в БД
        /// </summary>
        /// <param name="data">Текущее регулярное выражение</param>
        [OperationContract]
        TKey Add(T data);
    }
    /// <summary>
    /// Regexp operations. The Guid-keyed add, get, update and delete come from IBaseService, where
    /// Delete takes a Guid array whatever TKey is. Because IDisposable is inherited, the code that
    /// obtains an instance owns it and has to dispose it.
    /// </summary>
    public interface IRegexpService : IBaseService<Regexp, Guid>, IDisposable
    {
        /// <summary>
        /// Возвращает список подходящих регулярных выражений
        /// </summary>
        List<RegexpItem> GetRegexpList(Guid definitionId, Guid propertyId);

        /// <summary>
        /// Возвращает регулярку по имени
        /// </summary>
        /// <param name="regexpName">имя регулярки</param>
        /// <returns>регулярное выражение</returns>
        Regexp GetRegexpByName(string regexpName);
        /// <summary>
        /// Overload that takes a project id; the single-argument version above takes no project.
        /// </summary>
        Regexp GetRegexpByName(string regexpName, Guid projectId);

        /// <summary>
        /// Возвращает регулярку по ид
        /// </summary>
        /// <param name="regexpId">id регулярки</param>
        /// <returns>регулярное выражение</returns>
        Regexp GetRegexpById(Guid regexpId);

        /// <summary>
        /// Определяет существует ли другая регулярка с таким именем
        /// </summary>
        /// <param name="regexpName">имя регулярки для проверки</param>
        /// <param name="currentId">текущая редактируемая регулярка</param>
        /// <returns>существует ли другая регулярка</returns>
        bool ExistsAnotherRegexpWithName(string regexpName, Guid currentId);

        /// <summary>
        /// Делает регулярное выражение системным
        /// </summary>
        /// <param name="regexpId">Ид регулярного выражения</param>
        /// <param name="regexpName">Имя регулярного выражения</param>
        void MakeSystemRegexp(Guid regexpId, string regexpName);

        /// <summary>
        /// Возвращает все регулярки
        /// </summary>
        /// <returns>список всех рег выражений</returns>
        List<Regexp> GetAllRegexpes();

        /// <summary>
        /// Получить дерево регулярных выражений для родительского регуляного выражения
        /// </summary>
        /// <param name="regexpId">ид регулярного выражения</param>
        /// <returns>дерево регулярных выражений</returns>
        RegexpTree GetRegexpTreeForParentRegexp(Guid regexpId);

        /// <summary>
        /// Removes by regexp id. The overload below instead takes a display index under a parent
        /// regexp and reports whether anything was removed.
        /// </summary>
        void RemoveRegexp(Guid regexpId);

        /// <summary>
        /// Получить все видимые регулярки
        /// </summary>
        /// <returns>список регулярных выражений</returns>
        List<Regexp> GetVisibleRegexpList(Guid excludeRegexpId);

        /// <summary>
        /// Удаляет регулярное выражение
        /// </summary>
        /// <param name="indexXRegexp">отображаемый индекс регулярного выражения</param>
        /// <param name="parentRegexpId">id родительского регулярного выражения</param>
        /// <returns>удалось ли удалить регулярное выражение</returns>
        bool RemoveRegexp(int indexXRegexp, Guid parentRegexpId);

        /// <summary>
        /// Обновить регулярное выражение и сопутствующие ему зависимости
        /// </summary>
        /// <param name="regexp">Обновляемое регулярное выражение</param>
        /// <param name="relations">Список зависимостей для обновления</param>
        /// <param name="updateParent">Нужно ли обновлять все родительские регулярки</param>
        void UpdateRegexpWithRelations(Regexp regexp, List<RegexpRelationItem> relations, bool updateParent = true);

        /// <summary>
        /// Возвращает регулярки для входной строки
        /// </summary>
        /// <param name="input">входная строка</param>
        /// <returns>список регулярок</returns>
        List<RegexpItem> GetRegexpsForInput(string input);

        /// <summary>
        /// Получить список регулярок
        /// </summary>
        /// <returns>список деревьев регулярных выражений (ключ - id регулярного выражения, значение - дерево)</returns>
        Dictionary<Guid, RegexpTree> GetRegexpTrees();

        /// <summary>
        /// Получить все зависимости регулярных выражений
        /// </summary>
        /// <returns>список зависимостей регулярных выражений</returns>
        List<RegexpRelationItem> GetAllRegexpRelations();

        /// <summary>
        /// Получить зависимости для указанного родительского id регулярного выражения
        /// </summary>
        /// <param name="parentId">родительский id регулярного выражения</param>
        /// <returns>список зависимостей</returns>
        List<RegexpRelationItem> GetRegexpRelationsByParentId(Guid parentId);

        /// <summary>
        /// Получить зависимости для списка регулярных выражений
        /// </summary>
        /// <param name="definitionIds">идентификаторы регулярных выражений</param>
        /// <returns>словарь - ключ - родительский id регулярного выражения; значение - список зависимостей</returns>
        Dictionary<Guid, List<RegexpRelationItem>> GetRegexpRelations(List<Guid> definitionIds);

        /// <summary>
        /// Получить зависимости для выбранной регулярки
        /// </summary>
        /// <param name="parentId">ид выбранной регулярки</param>
        /// <returns>список зависимостей регулярки</returns>
        List<RegexpRelationItem> GetRegexpRelations(Guid parentId);

        /// <summary>
        /// Добавить зависимости для выбранной регулярки
        /// </summary>
        /// <param name="pattern">регулярка, для которой добавляются зависимости</param>
        /// <param name="relations">зависимости для добавления</param>
        void AddRegexpRelations(Regexp pattern, IEnumerable<RegexpRelationItem> relations);

        /// <summary>
        /// Получить список переменных для относительных регулярных выражений
        /// </summary>
        /// <returns>список переменных</returns>
        List<Variable> GetVariables(List<Guid> regexpRelations);

        /// <summary>
        /// Определить, существует ли родительское регулярное выражение с относительными регулярными выражениями
        /// </summary>
        /// <param name="regexpId">ид регулярного выражения</param>
        /// <returns>существуют ли родительские регулярки и есть ли относительные регулярки</returns>
        bool IsRegexpHasChilds(Guid regexpId);

        /// <summary>
        /// Получить все проектные регулярки, которые относятся к указанной регулярке
        /// </summary>
        /// <param name="regexpId">Идентификатор регулярки, по которой нужно получить проектные регулярки</param>
        /// <returns>Список регулярок</returns>
        List<Regexp> GetProjectRegexps(Guid regexpId);

        /// <summary>
        /// Make copy regexp in specified project
        /// </summary>
        /// <param name="sourceRegexpId">source regexp id</param>
        /// <param name="patternName">name of the copy</param>
        /// <param name="projectId">target project id</param>
        /// <returns>new regexp id</returns>
        Guid CopyToProject(Guid sourceRegexpId, string patternName, Guid projectId);

        /// <summary>
        /// Получить список шаблонов по категории
        /// </summary>
        /// <param name="listAttributes">Атрибуты выбора данных из БД</param>
        /// <param name="isAllCategories">Выбирать ли все категории</param>
        /// <param name="categoryName">Имя категории</param>
        /// <returns>Список шаблонов</returns>
        BusinessList<PatternListItem> GetPatternsByCategory(ListAttributes listAttributes, bool isAllCategories, string categoryName = null);

        /// <summary>
        /// Returns the pattern categories; the categoryName filter of GetPatternsByCategory takes a
        /// category name.
        /// </summary>
        List<PatternCategory> GetPatternCategories();

        /// <summary>
        /// Получить список детерминантов
        /// </summary>
        /// <returns>Список детерминантов</returns>
        List<PatternBuilder.Storage.MsSqlStorage.Regexp> LoadPatterns();

        /// <summary>
        /// Like LoadPatterns, this names the storage-layer Regexp in full, so it cannot bind to
        /// another Regexp type brought in by the using directives.
        /// </summary>
        List<PatternBuilder.Storage.MsSqlStorage.Regexp> GetRegexpForTestAttributeValues();

        /// <summary>
        /// A HashSet, so each name appears once and lookups by name are constant time.
        /// </summary>
        HashSet<string> GetAllRegexpNames();
    }
}
