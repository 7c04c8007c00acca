/*
 * Tree node for a column that keeps its own Conversion text, exposes a read-only Definitions
 * string, uses image 0, and adds Conversion again on top of the base equality and hash.
 */
using System;
using System.Text;

namespace PatternBuilder.Core.DefinitionHierarchy
{
    /// <summary>
    ///     Класс, представляющий узел колонки
    /// </summary>
    public class ColumnNode : BaseNode
    {
        private string conversion;
        private readonly StringBuilder definition = new StringBuilder();


        public ColumnNode(int uiId, string name = null) : base(uiId, name)
        {
        }

        public ColumnNode(int uiId, Guid dbId, Guid ruleId, string name = null)
            : base(uiId, dbId, ruleId, name)
        {
        }

        /// <summary>
        /// The base comparison already includes Conversion, so this adds no further field.
        /// </summary>
        protected bool Equals(ColumnNode other)
        {
            return base.Equals(other) && string.Equals(Conversion, other.Conversion);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Exact type match keeps a ColumnNode from equaling another BaseNode subclass.
            if (obj.GetType() != GetType())
                return false;

            return Equals((ColumnNode) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes the base hash once more with Conversion, using the same factor as the
                // base.
                return (base.GetHashCode()*397) ^ (Conversion != null ? Conversion.GetHashCode() : 0);
            }
        }

        public override long ImageIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// Reads from a private builder; values assigned to this property are discarded.
        /// </summary>
        public override string Definitions
        {
            get { return definition.ToString(); }
            set { }
        }

        public override string Conversion
        {
            get { return conversion; }
            set { conversion = value; }
        }

        /// <summary>
        /// Null handling matches the base operator, then the ColumnNode comparison is used.
        /// </summary>
        public static bool operator ==(ColumnNode l, ColumnNode r)
        {
            if (ReferenceEquals(l, r))
                return true;

            if (ReferenceEquals(l, null) && !ReferenceEquals(r, null)
                || !ReferenceEquals(l, null) && ReferenceEquals(r, null))
                return false;

            return l.Equals(r);
        }

        public static bool operator !=(ColumnNode l, ColumnNode r)
        {
            return !(l == r);
        }
    }
}
