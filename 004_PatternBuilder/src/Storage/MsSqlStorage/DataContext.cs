/*
 * Keeps regular-expression patterns and the parent/child relations between them as in-memory
 * lists, exposes them as queryables, and can save both lists to XML files and load them back. When
 * the shared static project store is set, a new context binds to that store's lists, so every
 * context created afterwards reads and writes the same lists. The add, delete and update methods
 * check the store again on each call. The tree and category queries are rebuilt on each call by
 * walking those lists, where a relation links a parent pattern to a child pattern and carries two
 * index values for ordering. The Regexp entity at the end is the XML-serializable record held in
 * these lists.
 */
namespace PatternBuilder.Storage.MsSqlStorage
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using PatternBuilder.BusinessLayer.Entities;
    using PatternBuilder.Core.DefinitionHierarchy;
    using PatternBuilder.RegExpEditor.Entities.Contracts;
    using PatternBuilder.RegExpEditor.RegexpStorage;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    #endregion

    public partial class DataContext : IDisposable
    {
        private List<Regexp> _regexps = new List<Regexp>();

        private List<RegexpRelation> _regexpRelations = new List<RegexpRelation>();

        /// <summary>
        /// Shared by every context in the process. It must be set before a context is created for
        /// that context to see the store's lists. A context built while it is null keeps its own
        /// empty lists even if the store is assigned later, while the add and delete methods act on
        /// whichever store is current at call time.
        /// </summary>
        public static RegexpStorage ProjectSpecificRegexpStorage { get; set; }

        /// <summary>
        /// Rebuilt from the current lists on every read, so callers see changes without refreshing,
        /// at the cost of a full scan each time.
        /// </summary>
        public IQueryable<vwPatternsByCategory> vwPatternsByCategories { get { return GetPatternsByCategory(); } }

        public IQueryable<Regexp> Regexps { get { return _regexps.AsQueryable(); } }

        public IQueryable<RegexpRelation> RegexpRelations
        {
            get { return _regexpRelations.AsQueryable(); }
        }

        private static List<Regexp> _regexpsForLoadAndSave = new List<Regexp>();

        private static List<RegexpRelation> _regexpRelationssForLoadAndSave = new List<RegexpRelation>();

        /// <summary>
        /// With a project store, this context reads and writes the store's lists directly. Without
        /// one, it starts with empty lists, and the add, update and delete methods do
        /// nothing.
        /// </summary>
        public DataContext()
        {
            if (ProjectSpecificRegexpStorage != null)
            {
                _regexps = ProjectSpecificRegexpStorage.RegexpTable.Items;
                _regexpRelations = ProjectSpecificRegexpStorage.RegexpRelationTable.Items;
            }
            else
            {
                _regexps = new List<Regexp>();
                _regexpRelations = new List<RegexpRelation>();
            }
        }

        #region Regexps

        /// <summary>
        /// Duplicates are matched by Id only: a regexp whose Id is already in the table is ignored
        /// even if its other fields differ. Nothing is added when no store is set.
        /// </summary>
        public void AddRegexp(Regexp regexp)
        {
            if (ProjectSpecificRegexpStorage != null)
                if (!ProjectSpecificRegexpStorage.RegexpTable.Any(r => r.Id == regexp.Id))
                {
                    ProjectSpecificRegexpStorage.RegexpTable.Items.Add(regexp);
                }
        }

        public void DeleteRegexp(Regexp regexp)
        {
            // Removal depends on the table's own Contains check; with no store or no match,
            // nothing happens.
            if(ProjectSpecificRegexpStorage != null && ProjectSpecificRegexpStorage.RegexpTable.Contains(regexp))
                ProjectSpecificRegexpStorage.RegexpTable.Items.Remove(regexp);
        }

        #endregion Regexps

        #region RegexpRelations

        /// <summary>
        /// Uses the same Id-only duplicate rule as AddRegexp, applied to relations.
        /// </summary>
        public void AddRegexpRelation(RegexpRelation relation)
        {
            if (ProjectSpecificRegexpStorage != null)
                if (!ProjectSpecificRegexpStorage.RegexpRelationTable.Any(r => r.Id == relation.Id))
                {
                    ProjectSpecificRegexpStorage.RegexpRelationTable.Items.Add(relation);
                }
        }

        public void DeleteRegexpRelations(IQueryable<RegexpRelation> relations)
        {
            if (ProjectSpecificRegexpStorage != null)
            {
                // Matches are collected before removal because the argument may be a query over
                // the store's own relation list, which RegexpRelations wraps. Removing items from
                // a List while enumerating it throws InvalidOperationException.
                List<RegexpRelation> relationsToDeleted = new List<RegexpRelation>();
                foreach (var relation in relations)
                {
                    if (ProjectSpecificRegexpStorage.RegexpRelationTable.Contains(relation))
                    {
                        relationsToDeleted.Add(relation);
                    }
                }
                relationsToDeleted.ForEach(r => ProjectSpecificRegexpStorage.RegexpRelationTable.Items.Remove(r));
            }
        }

        #endregion RegexpRelations

        /// <summary>
        /// Overwrites, in place, the listed fields of every given regexp that the table contains,
        /// using the values from updateValue. Id, IsPredefined, MouseOver, ExpressionWithGroups and
        /// RegexpObject keep their values. The objects are the store's own instances, so every
        /// context sharing the store sees the change at once, without a save.
        /// </summary>
        public void UpdateRegexps(IQueryable<Regexp> regexps, Regexp updateValue)
        {
            if (ProjectSpecificRegexpStorage == null) return;
            foreach (var regexp in regexps)
            {
                if (ProjectSpecificRegexpStorage.RegexpTable.Contains(regexp))
                {
                    regexp.Alias = updateValue.Alias;
                    regexp.Expression = updateValue.Expression;
                    regexp.MatchExample = updateValue.MatchExample;
                    regexp.CategoryName = updateValue.CategoryName;
                    regexp.ShowInUi = updateValue.ShowInUi;
                    regexp.UseForMatch = updateValue.UseForMatch;
                    regexp.Name = updateValue.Name;
                    regexp.Description = updateValue.Description;
                    regexp.CreatedBy = updateValue.CreatedBy;
                    regexp.ChangedBy = updateValue.ChangedBy;
                    regexp.ProjectId = updateValue.ProjectId;
                }
            }
        }

        /// <summary>
        /// Only regexp names are checked, using case-sensitive ordinal string equality. Attributes,
        /// definitions and every other node type always report that no such name exists.
        /// </summary>
        public bool IsNameExists(string name, NodeType type)
        {
            switch (type)
            {
                case NodeType.Regexp:
                    return Regexps.FirstOrDefault(r => r.Name == name) != null;

                case NodeType.Attribute:
                    return false;

                case NodeType.Definition:
                    return false;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Nothing to release: the context only references in-memory lists.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns a flat, depth-first list: the root at level 0, then each child followed by its
        /// own subtree one level deeper. The used-relation set is created here, so each call starts
        /// fresh.
        /// </summary>
        public IEnumerable<sp_GetRegexpTreeForParentRegexpResult> GetRegexpTreeForParentRegexp(Guid regexpId)
        {
            var relations = new List<sp_GetRegexpTreeForParentRegexpResult>();

            HashSet<RegexpRelation> usedRelations = new HashSet<RegexpRelation>();
            MakeGegexpRelationTree(regexpId, relations, 0, regexpId, null, usedRelations);
            return relations;
        }

        /// <summary>
        /// For the given id, this finds the regexp, picks one unused relation joining it to
        /// parentId, and emits a row. It then recurses into the children, sorted by IndexX and then
        /// IndexY. Example: root R with relations R→A (IndexX 0) and R→B (IndexX 1) yields R at
        /// level 0, A at level 1 followed by A's subtree, then B at level 1.
        /// </summary>
        public void MakeGegexpRelationTree(Guid? regexpId, List<sp_GetRegexpTreeForParentRegexpResult> relations, int level, Guid rootId, Guid? parentId, HashSet<RegexpRelation> usedRelations)
        {
            if (!regexpId.HasValue) return;
            foreach (var regexp in Regexps)
            {
                if (regexp.Id == regexpId.Value)
                {
                    // usedRelations lets each relation be consumed once, so if the same child sits
                    // twice under one parent, the two occurrences get their two distinct relations
                    // with their own positions and options. On the root call parentId is null, so
                    // any relation naming the root as a child may be taken.
                    var relation = (from regexpRelation in RegexpRelations
                                    where regexpRelation.ChildId == regexp.Id && (!parentId.HasValue || regexpRelation.ParentId == parentId)
                                           && !usedRelations.Contains(regexpRelation)
                                    select regexpRelation).FirstOrDefault();
                    if (relation != null)
                        usedRelations.Add(relation);
                    var sp = new sp_GetRegexpTreeForParentRegexpResult()
                    {
                        Id = regexp.Id,
                        ParentId = relation?.ParentId,
                        Root = rootId,
                        IndexX = relation?.IndexX,
                        IndexY = relation?.IndexY,
                        Options = relation?.Options,
                        RelationId = relation?.Id,
                        Level = level,
                        Name = regexp.Name,
                        Alias = regexp.Alias,
                        Expression = regexp.Expression,
                        MatchExample = regexp.MatchExample,
                        CategoryName = regexp.CategoryName,
                        Description = regexp.Description,
                        UseForMatch = regexp.UseForMatch,
                        ShowInUi = regexp.ShowInUi
                    };
                    relations.Add(sp);
                    break;
                }
            }

            // Children are visited even when no regexp with this id was found. In that case this
            // level adds no row, but its children still appear in the result.
            foreach (var relation in RegexpRelations.Where(r => r.ParentId == regexpId).OrderBy(r => r.IndexX).ThenBy(r => r.IndexY))
            {
                if (relation.ParentId == regexpId)
                {
                    MakeGegexpRelationTree(relation.ChildId, relations, level + 1, rootId, regexpId, usedRelations);
                }
            }
        }

        /// <summary>
        /// Writes the context's current list to RegexpData.xml in the process's working directory,
        /// replacing any existing file. LoadRegexpData reads that file back.
        /// </summary>
        public void SaveRegexpData()
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<Regexp>));
            FileStream file = new FileStream("RegexpData.xml", FileMode.Create);
            xs.Serialize(file, _regexps);
            file.Close();
        }

        public void SaveRegexpRelationData()
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<RegexpRelation>));
            FileStream file = new FileStream("RegexpRelationData.xml", FileMode.Create);
            xs.Serialize(file, _regexpRelations);
            file.Close();
        }

        /// <summary>
        /// Static, so it can be called before any context exists. A missing file, or one whose root
        /// element is not a serialized list of Regexp, yields an empty list. A file containing a
        /// DTD, or malformed XML, throws instead; the reader is closed in both cases.
        /// </summary>
        public static List<Regexp> LoadRegexpData()
        {
            List<Regexp> Regexps = new List<Regexp>();
            if (File.Exists("RegexpData.xml"))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<Regexp>));
                XmlTextReader file = new XmlTextReader("RegexpData.xml");
                file.DtdProcessing = DtdProcessing.Prohibit;
                try
                {
                    if (xs.CanDeserialize(file))
                    {
                        Regexps = (List<Regexp>)xs.Deserialize(file);
                    }
                }
                finally
                {
                    file.Close();
                }
            }
            return Regexps;
        }

        /// <summary>
        /// Follows the same rules as LoadRegexpData, for RegexpRelationData.xml.
        /// </summary>
        public static List<RegexpRelation> LoadRegexpRelationData()
        {
            List<RegexpRelation> RegexpRelations = new List<RegexpRelation>();
            if (File.Exists("RegexpRelationData.xml"))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<RegexpRelation>));
                XmlTextReader file = new XmlTextReader("RegexpRelationData.xml");
                file.DtdProcessing = DtdProcessing.Prohibit;
                try
                {
                    if (xs.CanDeserialize(file))
                    {
                        RegexpRelations = (List<RegexpRelation>)xs.Deserialize(file);
                    }
                }
                finally
                {
                    file.Close();
                }
            }
            return RegexpRelations;
        }

        /// <summary>
        /// The first entry is a total over all regexps, including those without a category. The
        /// remaining entries count each non-null category name. Example: three regexps, two in
        /// "Dates" and one without a category, give "List Category" 3, then "Dates" 2.
        /// </summary>
        public IEnumerable<PatternCategory> GetPatternCategories()
        {
            var listCategory = new PatternCategory()
            {
                CategoryName = "List Category",
                PatternCount = _regexps.Count
            };
            var returnList = new List<PatternCategory>();
            returnList.Add(listCategory);

            var values = new Dictionary<string, int>();
            foreach (var regexp in _regexps)
            {
                if (regexp.CategoryName != null)
                {
                    if (!values.ContainsKey(regexp.CategoryName))
                        values.Add(regexp.CategoryName, 0);
                    values[regexp.CategoryName]++;
                }
            }
            foreach (var value in values)
            {
                returnList.Add(new PatternCategory() { CategoryName = value.Key, PatternCount = value.Value });
            }

            return returnList;
        }

        public IQueryable<vwPatternsByCategory> GetPatternsByCategory()
        {
            var returnList = new List<vwPatternsByCategory>();
            // Gathers every id that appears as a child in any relation. A regexp is then flagged
            // as a child pattern by membership in this set, whatever its parent. Both child flags
            // carry the same value, and AssociatedWithDefenitions is always 0.
            var childRegexp = new HashSet<Guid>();
            foreach (var regexpRelation in _regexpRelations)
            {
                if(regexpRelation.ChildId != null && !childRegexp.Contains(regexpRelation.ChildId.Value))
                    childRegexp.Add(regexpRelation.ChildId.Value);
            }
            foreach (var regexp in _regexps)
            {
                var isChild = childRegexp.Contains(regexp.Id);
               returnList.Add(new vwPatternsByCategory
               {
                   Id = regexp.Id,
                   Expression = regexp.Expression,
                   MatchExample = regexp.MatchExample,
                   CategoryName = regexp.CategoryName,
                   ShowInUi = regexp.ShowInUi,
                   UseForMatch = regexp.UseForMatch,
                   Name = regexp.Name,
                   Description = regexp.Description,
                   ProjectId = regexp.ProjectId,
                   IsChildPattern = isChild,
                   AssociatedWithDefenitions = 0,
                   IsPredefined = regexp.IsPredefined,
                   Alias = regexp.Alias,
                   MouseOver = regexp.MouseOver,
                   IsChildRegexp = isChild
               });

            }
            return returnList.AsQueryable();
        }

        /// <summary>
        /// Does nothing for an unknown id or for a regexp with no project. Otherwise it clears the
        /// regexp's project and gives it the new name. It then clears the project of its direct
        /// children only, so grandchildren keep theirs, and appends a suffix to each child's name:
        /// a child named Day becomes "Day (Template)". A second call with the same id changes
        /// nothing, because ProjectId is then null.
        /// </summary>
        internal void UpdateRegexpName(Guid id, string name)
        {
            var regexp = Regexps.FirstOrDefault(r => r.Id == id);
            if (regexp == null) return;
            if (regexp.ProjectId == null) return;

            regexp.ProjectId = null;
            regexp.Name = name;

            var relations = RegexpRelations.Where(r => r.ParentId == id && r.ChildId != null).Select(r => r.ChildId.Value).ToList();
            foreach (var relation in Regexps.Where(r => relations.Contains(r.Id)))
            {
                relation.ProjectId = null;
                relation.Name = relation.Name + " (Template)";
            }
        }
    }

    /// <summary>
    /// Plain XML-serializable record. XmlSerializer uses its public parameterless constructor, and
    /// Type always reports the Regexps storage field.
    /// </summary>
    public class Regexp :IRegexpEntity
    {
        private Regex _regexp;
        private Guid _id;
        private string _expression;
        private string _matchExample;
        private string _categoryName;
        private bool _showinUi;
        private bool _useForMatch;
        private string _name;
        private string _description;
        private Guid? _createdBy;
        private Guid? _changedBy;
        private Guid? _projectId;
        private bool _isPredefined;
        private string _alias;
        private string _mouseOver;

        public Regexp()
        {
        }

        /// <summary>
        /// Builds an instance from the XML text that ToString produces. If parsing throws or yields
        /// no Regexp, the result keeps default field values rather than raising an exception. Only
        /// Id, Expression, MatchExample, CategoryName, ShowInUi, UseForMatch, Name, CreatedBy,
        /// ChangedBy and ProjectId are copied; the other fields stay at their defaults.
        /// </summary>
        public Regexp(String regexp)
        {
            XmlSerializer xs = new XmlSerializer(typeof(Regexp));
            TextReader reader = new StringReader(regexp);
            Regexp reg = new Regexp();
            try
            {
                reg = xs.Deserialize(reader) as Regexp;
            }
            catch (Exception)
            {
                reg = new Regexp() { Id = Guid.Empty };
            }
            if (reg != null)
            {
                Id = reg.Id;
                Expression = reg.Expression;
                MatchExample = reg.MatchExample;
                CategoryName = reg.CategoryName;
                ShowInUi = reg.ShowInUi;
                UseForMatch = reg.UseForMatch;
                Name = reg.Name;
                CreatedBy = reg.CreatedBy;
                ChangedBy = reg.ChangedBy;
                ProjectId = reg.ProjectId;
            }
        }

        /// <summary>
        /// Serializes the whole record to XML text, the form that the string constructor reads
        /// back.
        /// </summary>
        public override string ToString()
        {
            XmlSerializer xs = new XmlSerializer(typeof(Regexp));
            TextWriter writer = new StringWriter(new StringBuilder());
            xs.Serialize(writer, this);
            return writer.ToString();
        }

        public Regex RegexpObject
        {
            get { return _regexp; }
            set { _regexp = value; }
        }

        public Guid Id
        {
            get { return _id; }
            set { this._id = value; }
        }

        public string Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }

        public string MatchExample
        {
            get { return _matchExample; }
            set { _matchExample = value; }
        }

        public string CategoryName
        {
            get { return _categoryName; }
            set { _categoryName = value; }
        }

        public bool ShowInUi 
        {
            get { return _showinUi; }
            set { _showinUi = value; }
        }

        public bool UseForMatch
        {
            get { return _useForMatch; }
            set { _useForMatch = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public Guid? CreatedBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        public Guid? ChangedBy
        {
            get { return _changedBy; }
            set { _changedBy = value; }
        }

        public Guid? ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }

        public bool IsPredefined
        {
            get { return _isPredefined; }
            set { _isPredefined = value; }
        }

        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        public string MouseOver
        {
            get { return _mouseOver; }
            set { _mouseOver = value; }
        }

        public RegexpStorageFieldNames Type
        {
            get { return RegexpStorageFieldNames.Regexps; }
        }

        private string _expressionWithGroups;

        public string ExpressionWithGroups
        {
            get { return _expressionWithGroups; }
            set { _expressionWithGroups = value; }
        }
    }
}
