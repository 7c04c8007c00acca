/*
 * Tree node for a definition whose PathInTree is built lazily from its DefinitionNode ancestors
 * and cached. BaseNode clears that cache through UpdatePathInTree whenever the node is renamed or
 * moved.
 */
using System;

namespace PatternBuilder.Core.DefinitionHierarchy
{
    /// <summary>
    ///     Класс, представляющий узел определения
    /// </summary>
    public class DefinitionNode : BaseNode
    {
        private string pathInTree;

        public DefinitionNode(Guid dbId, string name = null) : base(dbId, name)
        {
        }

        public DefinitionNode(int uiId, string name = null)
            : base(uiId, name)
        {
        }

        /// <summary>
        /// Uses the name-only base constructor, so both identifiers stay at their defaults.
        /// </summary>
        public DefinitionNode(string name) : base(name)
        {
        }

        public DefinitionNode(int uiId, Guid dbId, Guid ruleId, string name = null) : base(uiId, dbId, ruleId, name)
        {
        }

        /// <summary>
        /// Equality is exactly the base comparison; the cached path plays no part.
        /// </summary>
        protected bool Equals(DefinitionNode other)
        {
            return base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            return Equals((DefinitionNode) obj);
        }

        public override long ImageIndex
        {
            get { return 0; }
        }

        public static bool operator ==(DefinitionNode l, DefinitionNode r)
        {
            if (ReferenceEquals(l, r))
                return true;

            if (ReferenceEquals(l, null) && !ReferenceEquals(r, null)
                || !ReferenceEquals(l, null) && ReferenceEquals(r, null))
                return false;

            return l.Equals(r);
        }

        public static bool operator !=(DefinitionNode l, DefinitionNode r)
        {
            return !(l == r);
        }

        /// <summary>
        /// The cached path is rebuilt on the next read after it has been cleared.
        /// </summary>
        public string PathInTree
        {
            get
            {
                // A DefinitionNode parent gives its own path plus "/" and this Name, so "P/a" with
                // Name "b" yields "P/a/b". A node named "#" with no such parent is just "#". Any
                // other node is prefixed with DataGeneratorNode.DefaultPattern.
                if (string.IsNullOrEmpty(pathInTree))
                    pathInTree = Parent is DefinitionNode
                        ? (Parent as DefinitionNode).PathInTree + "/" + Name
                        : Name == "#"
                            ? Name
                            : DataGeneratorNode.DefaultPattern + Name;
                return pathInTree;
            }
            private set { pathInTree = value; }
        }

        /// <summary>
        /// Clearing affects only this node's cached path, not those of its descendants.
        /// </summary>
        protected override void UpdatePathInTree()
        {
            PathInTree = string.Empty;
        }
    }
}
