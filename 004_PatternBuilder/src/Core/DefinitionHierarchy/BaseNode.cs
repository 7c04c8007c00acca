/*
 * Base for the nodes of a named tree shown in a WPF view. Each node holds UI and database
 * identifiers, its children in a dictionary keyed by name, a display width measured from its name,
 * and a level used for layout. Setting Parent moves a node: it leaves its old parent and is stored
 * under a free key in the new parent's ChildNodes. The move also pushes levels up the ancestors
 * and down the siblings and copies the parent's identifiers. Renaming or reparenting calls the
 * overridable UpdatePathInTree hook so subclasses can clear derived state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using VelviNex.Common.Patterns;
using DevExpress.Utils;

namespace PatternBuilder.Core.DefinitionHierarchy
{
    public abstract class BaseNode : IHierarchyNode, INotifyPropertyChanged
    {
        /// <summary>
        /// DefinitionNode levels below this are reported as this value by Level.
        /// </summary>
        public const int MinDefinitionLevel = 3;
        /// <summary>
        /// Width floor and padding in device-independent pixels, applied when Name is set; a name
        /// measuring 30 gets 30 + 10 = 40, then is raised to 50.
        /// </summary>
        public const int MinWidth = 50;
        public const int Margin = 10;

        /// <summary>
        /// Kept protected so subclasses and the level helpers can read and adjust them directly
        /// without going through the property setters.
        /// </summary>
        protected IHierarchyNode parent;
        protected int level;

        private string name;
        private double width;
        private int uiId;
        private Guid dbId;
        private Guid ruleId;
        private Guid? dbParentNodeId;
        private int uiParentNodeId;
        private bool isExcluded;
        private int position;
        private int startPosition;
        private string error;
        private IHierarchyNode linkedItem;
        private int indexX;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Children keyed by their unique key in this node, kept in key order by the default string
        /// comparer; the key can differ from the child's Name.
        /// </summary>
        protected SortedDictionary<string, IHierarchyNode> childNodes = new SortedDictionary<string, IHierarchyNode>();

        /// <summary>
        /// Until a parent is assigned, UiParentNodeId points at the node's own UiId.
        /// </summary>
        protected BaseNode(int uiId, string name = null)
        {
            UiId = uiId;
            UiParentNodeId = uiId;
            Name = name;
        }

        /// <summary>
        /// Leaves UiId and UiParentNodeId at zero; only the database identifier is set.
        /// </summary>
        protected BaseNode(Guid dbId, string name = null)
        {
            DbId = dbId;
            Name = name;
        }

        /// <summary>
        /// Chains to the UI constructor, so UiParentNodeId also starts equal to uiId.
        /// </summary>
        protected BaseNode(int uiId, Guid dbId, Guid ruleId, string name = null) : this(uiId, name)
        {
            DbId = dbId;
            RuleId = ruleId;
        }

        protected BaseNode(string name)
        {
            childNodes = new SortedDictionary<string, IHierarchyNode>();
            Name = name;
        }

        /// <summary>
        /// Compares identity and layout fields plus Conversion; children, Parent and Width are not
        /// part of equality.
        /// </summary>
        protected bool Equals(BaseNode other)
        {
            if (other == null)
                return false;

            return string.Equals(Name, other.Name)
                   && UiId == other.UiId
                   && DbId == other.DbId
                   && RuleId == other.RuleId
                   && UiParentNodeId == other.UiParentNodeId
                   && DbParentNodeId == other.DbParentNodeId
                   && IsExcluded.Equals(other.IsExcluded)
                   && Position == other.Position
                   && IndexX == other.IndexX
                   && string.Equals(Conversion, other.Conversion);
        }

        /// <summary>
        /// Requires the exact same runtime type, so nodes of different subclasses never compare
        /// equal here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != this.GetType())
                return false;

            return Equals((BaseNode) obj);
        }

        /// <summary>
        ///     Имя узла
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                // Null or empty names skip measuring, so Width keeps its previous value before the
                // floor is applied.
                if (!string.IsNullOrEmpty(value))
                {
                    // Asterisks and parentheses are stripped before measuring and before storing,
                    // so Name never contains them.
                    value = value.Replace("*", string.Empty)
                        .Replace("(", string.Empty)
                        .Replace(")", string.Empty);

                    // Width is the rendered width of the name in 12-point Verdana, measured with
                    // WPF text layout under en-US culture.
                    FormattedText formatedText = new FormattedText(
                        value,
                        CultureInfo.GetCultureInfo("en-us"),
                        FlowDirection.LeftToRight,
                        new Typeface("Verdana"),
                        12,
                        System.Windows.Media.Brushes.Black);
                    width = formatedText.Width + Margin;
                }


                // Runs even when the name is unchanged, so setting any name leaves Width at least
                // MinWidth.
                if (width < MinWidth)
                    width = MinWidth;

                // Notification and path reset happen only on an actual change; the dictionary key
                // in the parent is not updated.
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                    UpdatePathInTree();
                }
            }
        }

        public int UiId
        {
            get { return uiId; }
            set { uiId = value; }
        }

        public Guid DbId
        {
            get { return dbId; }
            set { dbId = value; }
        }

        public Guid RuleId
        {
            get { return ruleId; }
            set { ruleId = value; }
        }

        /// <summary>
        ///     Идентификтаор родительского узла
        /// </summary>
        public Guid? DbParentNodeId
        {
            get { return dbParentNodeId; }
            set { dbParentNodeId = value; }
        }

        public int UiParentNodeId
        {
            get { return uiParentNodeId; }
            set { uiParentNodeId = value; }
        }

        public virtual bool IsExcluded
        {
            get { return isExcluded; }
            set { isExcluded = value; }
        }

        /// <summary>
        ///     Ширина элемента
        /// </summary>
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        ///     Уровень узла
        /// </summary>
        public int Level
        {
            get
            {
                // Level is derived per type: WordNode instances report 0, DefinitionNode reports
                // at least MinDefinitionLevel, and any other node with an empty child dictionary
                // and a parent reports one below the parent; otherwise the stored level is
                // returned.
                if (this is WordNode) return 0;
                if (this is DefinitionNode && level < MinDefinitionLevel) return MinDefinitionLevel;
                if (this is PropertyNode && childNodes == null || childNodes.Count == 0)
                    if (Parent != null)
                        return Parent.Level - 1;
                return level;
            }
            private set { level = value; }
        }

        /// <summary>
        /// Returns -1 here; subclasses override it to pick an image.
        /// </summary>
        public virtual long ImageIndex
        {
            get { return -1; }
        }

        /// <summary>
        ///     Позиция в строке
        /// </summary>
        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        ///     Начальная позиция в строке
        /// </summary>
        public int StartPosition
        {
            get { return startPosition; }
            set { startPosition = value; }
        }

        public string Error
        {
            get { return error; }
            set { error = value; }
        }

        public IHierarchyNode Parent
        {
            get { return parent; }
            set
            {
                if (value != null)
                {
                    // A node is first removed from its current parent so it is never listed under
                    // two parents.
                    if (parent != null)
                        DetachFromParent();
                    var name = Name;
                    // Finds a free key by appending a counter: if "A" and "A0" are taken the node
                    // is stored as "A1".
                    var i = 0;

                    while (value.ChildNodes.ContainsKey(name))
                    {
                        name = Name + i;
                        i++;
                    }

                    value.ChildNodes.Add(name, this);
                    // Raises the new parent's stored level to at least this node's level + 1,
                    // continuing upward while ancestors still need raising.
                    SetLevel(value, level + 1);
                    // Brings every child of the new parent, including this node, up to at least
                    // the parent's reported Level - 1, recursing into their children.
                    if (value.ChildNodes != null) SetChildLevel(value, value.Level);
                    this.parent = value;
                    // Identifiers are copied at attach time and are not refreshed if the parent's
                    // ids change later.
                    UiParentNodeId = value.UiId;
                    DbParentNodeId = value.DbId;
                    UpdatePathInTree();
                }
                else
                {
                    // Clearing a node that has no parent does nothing; otherwise it is detached
                    // and its parent ids reset to 0 and null.
                    if (parent != null)
                    {
                        DetachFromParent();
                        this.parent = null;
                        UiParentNodeId = 0;
                        DbParentNodeId = null;
                        UpdatePathInTree();
                    }
                }
            }
        }

        public IHierarchyNode LinkedItem
        {
            get { return linkedItem; }
            set { linkedItem = value; }
        }

        public SortedDictionary<string, IHierarchyNode> ChildNodes
        {
            get { return childNodes; }
            set { childNodes = value; }
        }

        public IHierarchyNode GetRootNode()
        {
            return RootNodeInternal(this);
        }

        /// <summary>
        ///     Индекс позиции в одном подтипе для нескольких опций равных узлов
        /// </summary>
        public int IndexX
        {
            get { return indexX; }
            set { indexX = value; }
        }

        public virtual string Definitions { get; set; }

        public virtual string Conversion { get; set; }

        public virtual string Output { get; set; }

        public string OutputNames { get; set; }

        public virtual string TypeName
        {
            get { return GetType().Name; }
        }

        public string Action { get; set; }

        public ToolTipControllerShowEventArgs ToolTipArgs { get; set; }

        public object Tag { get; set; }

        public bool IsSuggested { get; set; }

        public byte ParentsCount { get; set; }

        /// <summary>
        /// Combines the same fields as Equals with the factor 397; unchecked lets the
        /// multiplication wrap on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (Name != null ? Name.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ UiId.GetHashCode();
                hashCode = (hashCode*397) ^ DbId.GetHashCode();
                hashCode = (hashCode*397) ^ RuleId.GetHashCode();
                hashCode = (hashCode * 397) ^ UiParentNodeId.GetHashCode();
                // A null DbParentNodeId contributes nothing instead of a fixed value.
                if (DbParentNodeId.HasValue) hashCode = (hashCode*397) ^ DbParentNodeId.GetHashCode();
                hashCode = (hashCode*397) ^ IsExcluded.GetHashCode();
                hashCode = (hashCode*397) ^ Position;
                hashCode = (hashCode*397) ^ IndexX;
                hashCode = (hashCode*397) ^ (Conversion != null ? Conversion.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Same reference, including both null, is equal; exactly one null is unequal; otherwise
        /// fields are compared.
        /// </summary>
        public static bool operator ==(BaseNode lhs, BaseNode rhs)
        {
            if (ReferenceEquals(lhs, rhs))
                return true;

            if (ReferenceEquals(lhs, null) && !ReferenceEquals(rhs, null)
                || !ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
                return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(BaseNode lhs, BaseNode rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Walks up from p and stops at the first ancestor that is not a BaseNode or already has a
        /// level at least the required one; each step up requires one more.
        /// </summary>
        private void SetLevel(IHierarchyNode p, int level)
        {
            if (p is BaseNode)
            {
                var node = (BaseNode) p;
                if (node.level < level)
                {
                    node.level = level;
                    SetLevel(p.Parent, level + 1);
                }
            }
        }

        /// <summary>
        /// Walks down from p, raising each lower child to level - 1 and recursing only into the
        /// children it raised.
        /// </summary>
        private void SetChildLevel(IHierarchyNode p, int level)
        {
            if (p is BaseNode)
            {
                foreach (BaseNode node in ((BaseNode) p).ChildNodes.Values)
                {
                    if (node.level < level - 1)
                    {
                        node.level = level - 1;
                        SetChildLevel(node, node.level);
                    }
                }
            }
        }

        /// <summary>
        /// Searches by reference rather than by Name because the stored key may carry a counter
        /// suffix or predate a rename.
        /// </summary>
        private void DetachFromParent()
        {
            string key = null;
            foreach (var pair in parent.ChildNodes)
            {
                if (ReferenceEquals(pair.Value, this))
                {
                    key = pair.Key;
                    break;
                }
            }
            if (key != null)
                parent.ChildNodes.Remove(key);
        }

        /// <summary>
        /// Follows Parent links until a node without a parent; returns null only when started from
        /// null.
        /// </summary>
        private static IHierarchyNode RootNodeInternal(IHierarchyNode node)
        {
            while (node != null)
            {
                if (node.Parent == null)
                {
                    return node;
                }
                node = node.Parent;
            }
            return node;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Called after every name or parent change; a no-op here.
        /// </summary>
        protected virtual void UpdatePathInTree()
        {
        }
    }
}
