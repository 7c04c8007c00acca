/*
 * Reads and writes stored regular-expression patterns and the parent-child relations that compose
 * them into trees. Most calls work through the DataContext inherited from BaseService, while some
 * writes open short-lived DataContext instances of their own. GetRegexpTree turns the rows of a
 * stored procedure into a RegexpTree and, when the root has children, rebuilds the root's
 * expression from the tree with RegexHelper. AddRecordSet saves a pattern and replaces its child
 * relations, then can call UpdateRoot. UpdateRoot scans every tree from GetAllRegexpTrees and
 * rewrites the expression of each other root that reaches the saved pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using PatternBuilder.Core.Entities.Data;
using PatternBuilder.Core.Utils;
using PatternBuilder.Core.Utils.Attributes;
using PatternBuilder.Core.Entities;
using PatternBuilder.BusinessLayer.SearchExpressions;
using PatternBuilder.Storage.MsSqlStorage;
using PatternBuilder.BusinessLayer.Entities;
using PatternBuilder.Core;
using PatternBuilder.BusinessLayer.RegularExpression;
using PatternBuilder.Core.Extensions;
using PatternBuilder.Core.Trees;
using PatternBuilder.Core.Helpers;

namespace PatternBuilder.BusinessLayer.Services
{
    internal sealed partial class RegexpService : BaseService<Regexp, Guid>, IRegexpService
    {
        public RegexpService(bool dontSaveChanges = true) : base(dontSaveChanges) { }
        public List<RegexpItem> GetRegexpItemsByProject(Guid projectId, Guid categoryId)
        {
            return new List<RegexpItem>();
        }

        /// <summary>
        /// Returns the first pattern whose Name equals name, or null when none matches.
        /// </summary>
        public Regexp Get(string name)
        {
            return DataContext.Regexps.FirstOrDefault(element => element.Name == name);
        }

        /// <summary>
        /// Routes the base-class id lookup to Get(Guid), so both give the same first match or null.
        /// </summary>
        public override Regexp GetById(Guid id)
        {
            return Get(id);
        }

        /// <summary>
        /// Inserts through the shared DataContext and returns the entity's Id as it stands. No id
        /// is generated here, so AddRecordSet fills in an empty Guid before calling this.
        /// </summary>
        public override Guid Add(Regexp entity)
        {
            DataContext.AddRegexp(entity);
            return entity.Id;
        }

        public Regexp Get(Guid id)
        {
            return DataContext.Regexps.FirstOrDefault(element => element.Id == id);
        }

        public Regexp GetByName(string name, Guid projectId)
        {
            return DataContext.Regexps.FirstOrDefault(element => element.Name == name);
        }

        /// <summary>
        /// Counts patterns with this name other than currentId, so true means the name is already
        /// taken by another pattern. Passing Guid.Empty as currentId checks the name against every
        /// stored pattern.
        /// </summary>
        public bool CheckUniqueName(string name, Guid currentId)
        {
            int count = DataContext.Regexps.Count(element => element.Name == name && element.Id != currentId);
            return count > 0;
        }

        public List<Regexp> GetAll()
        {
            return DataContext.Regexps.ToList();
        }

        /// <summary>
        /// Each row from the procedure becomes one tree item; nullable Root and ParentId map to
        /// Guid.Empty, so a row with no parent is treated as the root.
        /// </summary>
        public RegexpTree GetRegexpTree(Guid guid)
        {
            RegexpTree tree = new RegexpTree();
            foreach (sp_GetRegexpTreeForParentRegexpResult element in DataContext.GetRegexpTreeForParentRegexp(guid))
            {
                RegexTreeItem item = tree.CreateItem();
                item.Id = element.Id.Value;
                item.RootId = element.Root != null ? element.Root.Value : System.Guid.Empty;
                item.ParentId = element.ParentId != null ? element.ParentId.Value : System.Guid.Empty;
                item.Name = element.Name;
                item.Alias = element.Alias;
                item.CategoryName = element.CategoryName;
                item.Description = element.Description;
                item.BaseExpression = element.Expression;
                item.MatchExample = element.MatchExample;
                item.UseForMatch = element.UseForMatch;
                item.ShowInUi = element.ShowInUi;
                // Only child rows carry a layout position, options and relation id; the root keeps
                // default values for these.
                if (item.ParentId != System.Guid.Empty)
                {
                    item.IndexX = element.IndexX != null ? element.IndexX.Value : 0;
                    item.IndexY = element.IndexY != null ? element.IndexY.Value : 0;
                    item.Propertyes = element.Options;
                    item.RelationId = element.RelationId != null ? element.RelationId.Value : Guid.Empty;
                }
                // Rows that Contains reports as already present are dropped, so a node repeated in
                // the result set is added only once.
                if (!tree.Contains(item))
                {
                    tree.Add(item);
                }
            }
            // A leaf pattern keeps its stored Expression. A root with children gets its expression
            // recomposed from its subtree, so the returned root reflects the current child
            // expressions rather than its stored text.
            if (tree.Root != null && tree.Root.Childs.Count() > 0)
            {
                tree.Root.BaseExpression = RegexHelper.BuildRegexByTree(tree);
            }
            return tree;
        }

        /// <summary>
        /// Relations are removed in both directions, where the pattern is a child of another or a
        /// parent of others, before the pattern row itself, so no relation is left pointing at the
        /// deleted row.
        /// </summary>
        public void DeleteRegexpTreeForParentRegexpId(Guid id)
        {
            DataContext.DeleteRegexpRelations(
                DataContext.RegexpRelations.Where(element => 
                    element.ChildId == id ||
                    element.ParentId == id
            ));
            DataContext.DeleteRegexp(DataContext.Regexps.FirstOrDefault(element => element.Id == id));
        }

        public List<Regexp> GetRegexpByProject(Guid id)
        {
            return DataContext.Regexps.OrderBy(element => element.Name).ToList();
        }

        public bool InUse(int variableId, Guid projectId)
        {
            return true;
        }

        public void AddRecordSet(Regexp regexp, List<RegexpRelationItem> relations, bool updateRoots)
        {
            using (DataContext context = new DataContext())
            {
                // The pattern is inserted only if no row with its Id exists yet; an empty Id first
                // gets a new Guid, which also changes the caller's object.
                if (context.Regexps.FirstOrDefault(element => element.Id == regexp.Id) == null)
                {
                    if (regexp.Id == Guid.Empty)
                    {
                        regexp.Id = Guid.NewGuid();
                    }
                    // Add writes through the service's shared DataContext, not the local context
                    // opened above.
                    Add(regexp);
                }
               
            }
            using (DataContext context = new DataContext())
            {
                // A null list leaves existing relations as they are, while an empty list deletes
                // all of them. Replacement is delete-all-then-insert, and each relation gets a
                // fresh Id rather than the one it came with.
                if (relations != null)
                {

                    context.DeleteRegexpRelations(context.RegexpRelations.Where(element => element.ParentId == regexp.Id));
                    foreach (RegexpRelationItem relation in relations)
                    {
                        RegexpRelation r = new RegexpRelation();
                        r.Id = Guid.NewGuid();
                        r.Assign(relation);
                        r.ParentId = regexp.Id;
                        context.AddRegexpRelation(r);
                    }
                }
                // The row's fields are then overwritten from regexp, so an existing pattern is
                // updated as well as a new one; Id is not among the copied values.
                context.UpdateRegexps(context.Regexps.Where(element => element.Id == regexp.Id),
                    new Regexp()
                    {
                        Name = regexp.Name,
                        Alias = regexp.Alias,
                        Description = regexp.Description,
                        CategoryName = regexp.CategoryName,
                        Expression = regexp.Expression,
                        MatchExample = regexp.MatchExample,
                        ShowInUi = regexp.ShowInUi,
                        UseForMatch = regexp.UseForMatch,
                        ProjectId = regexp.ProjectId
                    }
                );
            }
            // With updateRoots set, every other pattern whose tree reaches this one has
            // its expression rebuilt.
            if (updateRoots)
            {
                UpdateRoot(regexp.Id);
            }
            
        }

        /// <summary>
        /// True when item or some node under it has the given id, whether a leaf or an inner node.
        /// </summary>
        private bool HasRegexpToDelete(RegexTreeItem item, Guid id)
        {
            bool res = false;
            // The first check stops at a leaf or at the matching node itself.
            if (item.Childs.Count() == 0 || item.Id == id)
            {
                return item.Id == id;
            }
            else
            {
                    // Example: for root A with children B and C, where C has child D, asking for D
                    // checks A (inner, no match), B (leaf, false), then C, which recurses to D
                    // (leaf, true). Once res is true the || skips the remaining children.
                    foreach (RegexTreeItem child in item.Childs)
                {
                    res = res || HasRegexpToDelete(child, id);
                }
            }
            return res;
        }

        /// <summary>
        /// Loading every stored tree calls GetRegexpTree once per pattern, so the cost grows with
        /// the number of patterns. Each root whose tree includes id, but which is not id itself,
        /// has its expression rebuilt and written back.
        /// </summary>
        private void UpdateRoot(Guid id)
        {
            foreach (RegexpTree tree in GetAllRegexpTrees().Values.Where(element => element.Root != null))
            {
                if (HasRegexpToDelete(tree.Root, id))
                {
                    if (tree.Root.Id != id)
                    {
                        tree.Root.BaseExpression = RegexHelper.BuildRegexByTree(tree);
                        using (DataContext context = new DataContext())
                        {
                            // ProjectId is read back from the database because tree items do not
                            // carry it, so the update keeps the root's existing project.
                            context.UpdateRegexps(context.Regexps.Where(element => element.Id == tree.Root.Id),
                                new Regexp()
                                {
                                    Name = tree.Root.Name,
                                    Alias = tree.Root.Alias,
                                    Description = tree.Root.Description,
                                    CategoryName = tree.Root.CategoryName,
                                    Expression = tree.Root.BaseExpression,
                                    MatchExample = tree.Root.MatchExample,
                                    ShowInUi = tree.Root.ShowInUi,
                                    UseForMatch = tree.Root.UseForMatch,
                                    ProjectId = context.Regexps.Where(element => element.Id == tree.Root.Id).Select(element => element.ProjectId).FirstOrDefault()
                                }
                            );
                        }
                    }
                }
            }
        }

        public List<RegexpItem> GetAllByCategory(string categoryName)
        {
            return new List<RegexpItem>();
        }

        /// <summary>
        /// Builds one tree per stored pattern, keyed by the pattern's Id; a pattern with a null
        /// ProjectId is marked as a system pattern on its tree root.
        /// </summary>
        public Dictionary<Guid, RegexpTree> GetAllRegexpTrees()
        {
            Dictionary<Guid, RegexpTree> res = new Dictionary<Guid, RegexpTree>();
            foreach (Regexp re in DataContext.Regexps.Select(element => element))
            {
                RegexpTree tree = GetRegexpTree(re.Id);
                tree.Root.IsSystem = re.ProjectId == null;
                res.Add(re.Id, tree);
            }
            return res;
        }

        public List<RegexpRelationItem> GetAllRegexpRelation()
        {
            return new List<RegexpRelationItem>();
        }

        public List<RegexpRelationItem> GetRegexpRelations(Guid parentId)
        {
            // The inner join drops relations whose child pattern is not found. Results are ordered
            // by IndexX then IndexY, and null child or parent ids become Guid.Empty.
            return (
                from r in DataContext.RegexpRelations
                join rg in DataContext.Regexps on r.ChildId equals (Guid?)rg.Id
                where r.ParentId == parentId
                orderby r.IndexX, r.IndexY
                select new RegexpRelationItem { 
                    Id = r.Id,
                    ChildId = r.ChildId == null ? Guid.Empty : r.ChildId.Value,
                    ParentId = r.ParentId == null ? Guid.Empty : r.ParentId.Value,
                    IndexX = r.IndexX,
                    IndexY = r.IndexY,
                    Options = r.Options,
                    RegularExpression = rg
                }).ToList();
        }

        public Dictionary<Guid, List<RegexpRelationItem>> GetRegexpRelations(List<Guid> parentId)
        {
            return new Dictionary<Guid, List<RegexpRelationItem>>();
        }

        public List<RegexpRelationItem> GetRegexpRelationItemsByProject(Guid id)
        {
            return new List<RegexpRelationItem>();
        }


        /// <summary>
        /// Unlike the three-argument overload, this inserts unconditionally through the shared
        /// context and keeps each relation's own Id. The first loop also sets ParentId on the
        /// caller's items.
        /// </summary>
        public void AddRecordSet(Regexp regexp, IEnumerable<RegexpRelationItem> relations)
        {
            DataContext.AddRegexp(regexp);
            foreach (RegexpRelationItem item in relations)
            {
                item.ParentId = regexp.Id;
            }
            foreach (RegexpRelationItem relation in relations)
            {
                RegexpRelation r = new RegexpRelation();
                r.Assign(relation);
                r.Id = relation.Id;
                r.ParentId = regexp.Id;
                DataContext.AddRegexpRelation(r);
            }
        }

        public List<Variable> GetVariablesByRegex(List<Guid> ids)
        {
            return new List<Variable>();
        }

        public bool HasRelations(Guid id)
        {
            // Uses its own context; returns true when the pattern is the parent of at least one
            // relation.
            using(DataContext context = new DataContext())
            {
                return context.RegexpRelations.Count(element => element.ParentId == id) > 0;
            }
        }

        public List<Regexp> GetRegexpRelationItems(Guid id)
        {
            return new List<Regexp>();
        }

        public Guid GetByFieldAndRecord(Guid id, string filedName, Guid valueId)
        {
            return Guid.Empty;
        }

        public BusinessList<PatternListItem> GetPatterns(ListAttributes attributes, bool showSystemPatterns, string patternCategory)
        {
            BusinessList<PatternListItem> result = new BusinessList<PatternListItem>();
            // When showSystemPatterns is true the category test is bypassed and every row passes;
            // otherwise only rows in patternCategory remain.
            IQueryable<vwPatternsByCategory>
                query = DataContext.vwPatternsByCategories
                    .Where(element =>
                        showSystemPatterns ||
                        element.CategoryName == patternCategory
                    );
            result.List = query.ApplyAllAttributes(attributes)
                .Select(element => BasicConverter<PatternListItem>.Convert(element)).ToList();
            // TotalCount counts the same filtered query without paging, so the caller gets the
            // full size while List holds one page.
            IQueryable<vwPatternsByCategory> countQuery = query.ApplyAttributesWithoutPaging(attributes);
            result.TotalCount = countQuery.Count();
            return result;
        }

        public List<PatternCategory> GetPatternCategories()
        {
            return DataContext.GetPatternCategories().ToList();
        }

        internal void SetPatternCategory(Guid patternId, string categoryName)
        {
            DataContext.boy(patternId, categoryName);
        }

        public List<Regexp> GetDefaultShowUI()
        {
            return new List<Regexp>();
        }

        public List<Regexp> GetShowUI()
        {
            return new List<Regexp>();
        }

        public HashSet<string> GetAllUsedVariables()
        {
            // Collects every pattern name into a set, so a name used by several patterns appears
            // once.
            return new HashSet<string>(DataContext.Regexps.Select(element => element.Name).ToList());
        }

        private string BuildRegexByTree(List<RegexpRelationItem> childs)
        {
            return string.Empty;
        }
    }
}
