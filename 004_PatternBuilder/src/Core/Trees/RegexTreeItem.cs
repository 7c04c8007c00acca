/*
 * One node of a RegexpTree. A node stores only ids for its links, while the owning tree holds the
 * lists from parent to children. Parent and Childs are looked up in the tree on every read, so
 * they reflect items added later. Regexp applies properties parsed from the node's XML text to its
 * base expression, except for nodes with an empty ParentId, which always return the bare base
 * expression.
 */
namespace PatternBuilder.Core.Trees
{
    using System;
    using System.Collections.Generic;
    using PatternBuilder.Core.Entities.Data;
    using PatternBuilder.Core.Helpers;
    using PatternBuilder.Core.Entities.Data.PropertyObjects;

    public class RegexTreeItem : RegexpItem
    {
        Guid relationId;
        Guid parentId;
        Guid rootId;
        RegexpTree tree;
        string baseExpression;
        int indexX;
        int indexY;
        string propertyes;

        /// <summary>
        /// Internal, so items are created through RegexpTree.CreateItem and stay bound to that
        /// tree; RegexpTree.Add rejects items whose Tree is a different tree.
        /// </summary>
        internal RegexTreeItem(RegexpTree tree)
        {
            this.tree = tree;
        }

        public Guid RelationId
        {
            get { return relationId; }
            set { relationId = value; }
        }

        public Guid ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }

        public Guid RootId
        {
            get { return rootId; }
            set { rootId = value; }
        }

        public RegexpTree Tree
        {
            get { return tree; }
        }

        /// <summary>
        /// Depth-first search below the given item for the node whose Id equals this item's
        /// ParentId, not the argument's. Returns the first match, or null when none is found.
        /// </summary>
        private RegexTreeItem GetParent(RegexTreeItem item)
        {
            foreach (var child in item.Childs)
            {
                if (child.Id == ParentId)
                    return child;
                var found = GetParent(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        public RegexTreeItem Parent
        {
            get 
            {
                // Needs Tree.Root to be set whenever ParentId is not empty, because the root is
                // compared first and then searched from.
                if (ParentId == Guid.Empty)
                    return null;
                if (ParentId == Tree.Root.Id)
                    return Tree.Root;
                return GetParent(Tree.Root);
            }
        }

        public IEnumerable<RegexTreeItem> Childs
        {
            get 
            {
                // Returns the tree's own list, so later additions show up in it; a node with no
                // entry gets a new empty list each time.
                if (Tree.Relalation.ContainsKey(Id))
                    return Tree.Relalation[Id];
                return new List<RegexTreeItem>();
            }
        }

        /// <summary>
        /// Final regexp (depend on properties)
        /// </summary>
        public string Regexp
        {
            get 
            {
                if (ParentId==Guid.Empty || string.IsNullOrEmpty(Propertyes))
                    return BaseExpression;
                // Parses Propertyes from XML on every read, so changing Propertyes changes the
                // result at once.
                return RegexHelper.ApplyRegexPropertiesToRegex(BaseExpression, GetPropertyes()); 
            }
        }

        /// <summary>
        /// Expression without attached properties
        /// </summary>
        public string BaseExpression
        {
            get { return baseExpression; }
            set { baseExpression = value; }
        }

        public int IndexX
        {
            get { return indexX; }
            set { indexX = value; }
        }

        public int IndexY
        {
            get { return indexY; }
            set { indexY = value; }
        }

        /// <summary>
        /// Regex properties in Xml
        /// </summary>
        public string Propertyes
        {
            get { return propertyes; }
            set { propertyes = value; }
        }

        public RegexProperties GetPropertyes()
        {
            if (ParentId==Guid.Empty )
                return new RegexProperties();
            return RegexProperties.FromXml(Propertyes);
        }

        public bool IsRoot
        {
            // Also true for a node whose ParentId is set but cannot be found below the root, not
            // only for a node with an empty ParentId.
            get { return Parent == null; }
        }

        public bool HasChaild
        {
            get { return Tree.Relalation.ContainsKey(Id); }
        }

        public bool IsSimple
        {
            get { return !HasChaild; }
        }
    }
}
