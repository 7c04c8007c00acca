using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PatternBuilder.BusinessLayer.Entities;
using PatternBuilder.BusinessLayer.RegularExpression;
using PatternBuilder.Core.Entities;
using PatternBuilder.Core.Entities.Data;
using PatternBuilder.Core.Trees;
using PatternBuilder.Core.Utils.Attributes;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.BusinessLayer.Services
{
    /// <summary>
    /// IRegexpService over the service's own members: where the service has the member under
    /// another name, the interface member calls it.
    /// </summary>
    internal sealed partial class RegexpService
    {
        public void Update(Regexp data)
        {
            DataContext.UpdateRegexps(DataContext.Regexps.Where(element => element.Id == data.Id), data);
        }

        public void Delete(Guid[] ids)
        {
            foreach (Guid id in ids)
            {
                DeleteRegexpTreeForParentRegexpId(id);
            }
        }

        /// <summary>
        /// The store keeps no definitions or properties, so no pattern belongs to one.
        /// </summary>
        List<RegexpItem> IRegexpService.GetRegexpList(Guid definitionId, Guid propertyId)
        {
            return new List<RegexpItem>();
        }

        Regexp IRegexpService.GetRegexpByName(string regexpName) => Get(regexpName);

        Regexp IRegexpService.GetRegexpByName(string regexpName, Guid projectId) => GetByName(regexpName, projectId);

        Regexp IRegexpService.GetRegexpById(Guid regexpId) => Get(regexpId);

        bool IRegexpService.ExistsAnotherRegexpWithName(string regexpName, Guid currentId) => CheckUniqueName(regexpName, currentId);

        void IRegexpService.MakeSystemRegexp(Guid regexpId, string regexpName) => DataContext.UpdateRegexpName(regexpId, regexpName);

        List<Regexp> IRegexpService.GetAllRegexpes() => GetAll();

        RegexpTree IRegexpService.GetRegexpTreeForParentRegexp(Guid regexpId) => GetRegexpTree(regexpId);

        void IRegexpService.RemoveRegexp(Guid regexpId) => DeleteRegexpTreeForParentRegexpId(regexpId);

        List<Regexp> IRegexpService.GetVisibleRegexpList(Guid excludeRegexpId)
        {
            return DataContext.Regexps.Where(element => element.ShowInUi && element.Id != excludeRegexpId)
                .OrderBy(element => element.Name).ToList();
        }

        /// <summary>
        /// Removes the links of the parent at the given column; true when there was one.
        /// </summary>
        bool IRegexpService.RemoveRegexp(int indexXRegexp, Guid parentRegexpId)
        {
            List<RegexpRelation> relations = DataContext.RegexpRelations
                .Where(element => element.ParentId == parentRegexpId && element.IndexX == indexXRegexp).ToList();
            DataContext.DeleteRegexpRelations(relations.AsQueryable());
            return relations.Count > 0;
        }

        void IRegexpService.UpdateRegexpWithRelations(Regexp regexp, List<RegexpRelationItem> relations, bool updateParent)
            => AddRecordSet(regexp, relations, updateParent);

        /// <summary>
        /// The patterns used for matching whose expression finds something in the input.
        /// </summary>
        List<RegexpItem> IRegexpService.GetRegexpsForInput(string input)
        {
            var result = new List<RegexpItem>();
            foreach (Regexp regexp in DataContext.Regexps.Where(element => element.UseForMatch && !string.IsNullOrEmpty(element.Expression)))
            {
                bool found;
                try
                {
                    found = Regex.IsMatch(input ?? string.Empty, regexp.Expression);
                }
                catch (ArgumentException)
                {
                    found = false;
                }

                if (found)
                {
                    result.Add(new RegexpItem
                    {
                        Id = regexp.Id,
                        Name = regexp.Name,
                        Alias = regexp.Alias,
                        Description = regexp.Description,
                        Regexp = regexp.Expression,
                        MatchExample = regexp.MatchExample,
                        CategoryName = regexp.CategoryName,
                        ShowInUi = regexp.ShowInUi,
                        UseForMatch = regexp.UseForMatch,
                        IsSystem = regexp.ProjectId == null
                    });
                }
            }

            return result;
        }

        Dictionary<Guid, RegexpTree> IRegexpService.GetRegexpTrees() => GetAllRegexpTrees();

        List<RegexpRelationItem> IRegexpService.GetAllRegexpRelations() => GetAllRegexpRelation();

        List<RegexpRelationItem> IRegexpService.GetRegexpRelationsByParentId(Guid parentId) => GetRegexpRelations(parentId);

        void IRegexpService.AddRegexpRelations(Regexp pattern, IEnumerable<RegexpRelationItem> relations) => AddRecordSet(pattern, relations);

        List<Variable> IRegexpService.GetVariables(List<Guid> regexpRelations) => GetVariablesByRegex(regexpRelations);

        bool IRegexpService.IsRegexpHasChilds(Guid regexpId) => HasRelations(regexpId);

        /// <summary>
        /// The project patterns that use the given pattern as a child.
        /// </summary>
        List<Regexp> IRegexpService.GetProjectRegexps(Guid regexpId)
        {
            List<Guid?> parents = DataContext.RegexpRelations.Where(element => element.ChildId == regexpId)
                .Select(element => element.ParentId).ToList();
            return DataContext.Regexps.Where(element => element.ProjectId != null && parents.Contains(element.Id)).ToList();
        }

        /// <summary>
        /// Copies the pattern under a new id and name into the project, with links to the same
        /// children; an unknown source gives Guid.Empty.
        /// </summary>
        Guid IRegexpService.CopyToProject(Guid sourceRegexpId, string patternName, Guid projectId)
        {
            Regexp source = Get(sourceRegexpId);
            if (source == null)
            {
                return Guid.Empty;
            }

            var copy = new Regexp(source.ToString())
            {
                Id = Guid.NewGuid(),
                Name = patternName,
                Alias = source.Alias,
                Description = source.Description,
                MouseOver = source.MouseOver,
                ProjectId = projectId
            };
            List<RegexpRelationItem> relations = GetRegexpRelations(sourceRegexpId);
            relations.ForEach(relation => relation.Id = Guid.NewGuid());
            AddRecordSet(copy, relations);
            return copy.Id;
        }

        BusinessList<PatternListItem> IRegexpService.GetPatternsByCategory(ListAttributes listAttributes, bool isAllCategories, string categoryName)
            => GetPatterns(listAttributes, isAllCategories, categoryName);

        List<Regexp> IRegexpService.LoadPatterns() => GetAll();

        List<Regexp> IRegexpService.GetRegexpForTestAttributeValues()
        {
            return DataContext.Regexps.Where(element => element.UseForMatch).ToList();
        }

        HashSet<string> IRegexpService.GetAllRegexpNames() => GetAllUsedVariables();
    }
}
