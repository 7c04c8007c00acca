/*
 * Holds a tree of regex items as one root plus a dictionary from parent id to the list of child
 * items. Items refer to each other only by id, so a child can be added before its parent.
 */
namespace PatternBuilder.Core.Trees
{
    using System;
    using System.Collections.Generic;

    public class RegexpTree
    {
        private RegexTreeItem root = null;

        /// <summary>
        /// List of childs
        /// </summary>
        Dictionary<Guid, List<RegexTreeItem>> relalation;

        public RegexpTree()
        {
            Relalation = new Dictionary<Guid, List<RegexTreeItem>>();
        }

        public RegexTreeItem Root
        {
            get { return root; }
            private set { root = value; }
        }

        internal Dictionary<Guid, List<RegexTreeItem>> Relalation
        {
            get { return relalation; }
            set { relalation = value; }
        }

        public RegexTreeItem CreateItem()
        {
            return new RegexTreeItem(this);
        }

        public void Add(RegexTreeItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (item.Tree != this)
                throw new ArgumentException("Wrong tree");
            // An item whose Id equals its RootId replaces the current Root and is not listed under
            // any parent. Every other item is appended under its ParentId with no duplicate check,
            // so adding the same item twice lists it twice.
            if (item.Id == item.RootId)
                Root=item;
            else
            {
                if (!Relalation.ContainsKey(item.ParentId))
                    Relalation.Add(item.ParentId, new List<RegexTreeItem>());
                Relalation[item.ParentId].Add(item);
            }
        }

        public bool Contains(RegexTreeItem item)
        {
            // Returns false for any item whose Id equals its RootId, including the current Root
            // itself.
            if ((item.Id != item.RootId) &&
                Relalation.ContainsKey(item.ParentId) &&
                Relalation[item.ParentId].Find(child => child.Id == item.Id)!=null)
                return true;
            return false;
        }
    }
}
