/*
 * Describes one regular expression entry with its display and matching flags. It links to other
 * entries through a list of RegexpItemRelations and a list of child items. Apart from plain
 * properties, only GetLastRegexpGuid computes anything: it picks a child id from Relations by grid
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PatternBuilder.Core.Entities.Data
{
    /// <summary>
    /// Класс для работы с регулярными выражениями
    /// </summary>
    public class RegexpItem
    {
        private string _name;
        private string _alias;
        private string _description;
        private Guid _id;
        private bool _isSystem;
        private string _regexp;
        private string _matchExample;
        private string _categoryName;
        private bool _showInUi;
        private bool _useForMatch;
        private bool _isNew;
        private List<RegexpItemRelations> _relations;
        private List<RegexpItem> _childItems;

        /// <summary>
        /// Leaves Relations and ChildItems null, so callers must assign lists before adding to
        /// them; GetLastRegexpGuid handles a null Relations itself.
        /// </summary>
        public RegexpItem()
        {
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public bool IsSystem
        {
            get { return _isSystem; }
            set { _isSystem = value; }
        }
        public string Regexp
        {
            get { return _regexp; }
            set { _regexp = value; }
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
            get { return _showInUi; }
            set { _showInUi = value; }
        }
        public bool UseForMatch
        {
            get { return _useForMatch; }
            set { _useForMatch = value; }
        }

        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        public List<RegexpItemRelations> Relations
        {
            get { return _relations; }
            set { _relations = value; }
        }

        public List<RegexpItem> ChildItems
        {
            get { return _childItems; }
            set { _childItems = value; }
        }
        /// <summary>
        /// Возвращает гуид предпоследнего регекспа
        /// </summary>
        /// <returns>гуид</returns>
        public Guid GetLastRegexpGuid()
        {
            // With no relations, whether the list is null or empty, the result is Guid.Empty.
            if (Relations == null || Relations.Count == 0)
                return Guid.Empty;
            // Sorts by IndexX, then IndexY, and takes the last item: the highest IndexX and, among
            // those, the highest IndexY. Example: (0,2,A), (1,0,B), (1,1,C) gives C. OrderBy is
            // stable, so when two relations share both indexes, the one later in the list wins.
            return Relations.OrderBy(e => e.IndexX).ThenBy(e => e.IndexY).Last().ChildId;
        }
    }
}
