using System;
using System.Collections.Generic;

namespace PatternBuilder.RegularExpressions
{
    /// <summary>
    /// A node of a category tree: its id, its parent's id (Guid.Empty at the top), the path from
    /// the top (PathName) and the name shown for it. Group numbers the top-level branch a node
    /// belongs to, so a branch can be drawn in one colour.
    /// </summary>
    public class CategoryTreeItem
    {
        /// <summary>
        /// Separator of the levels of a typed category path ("A>B").
        /// </summary>
        public const char PathSeparator = '>';

        public CategoryTreeItem()
        {
            ID = Guid.NewGuid();
            ParentID = Guid.Empty;
        }

        public Guid ID { get; set; }

        public Guid ParentID { get; set; }

        public string PathName { get; set; }

        public string DisplayName { get; set; }

        public string Alias { get; set; }

        public string Category { get; set; }

        public int Group { get; set; }

        /// <summary>
        /// One new item for each level of a typed path, top first: "A>B" gives "A" and "A>B",
        /// the second under the first. Empty levels are skipped.
        /// </summary>
        public static List<CategoryTreeItem> AddNewItem(string path)
        {
            var items = new List<CategoryTreeItem>();
            CategoryTreeItem parent = null;
            foreach (string level in (path ?? string.Empty).Split(new[] { PathSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = level.Trim();
                var item = new CategoryTreeItem
                {
                    ParentID = parent == null ? Guid.Empty : parent.ID,
                    PathName = parent == null ? name : parent.PathName + PathSeparator + name,
                    DisplayName = name,
                    Alias = name
                };
                item.Category = item.PathName;
                items.Add(item);
                parent = item;
            }

            return items;
        }
    }
}
