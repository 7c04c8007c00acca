/*
 * Builds a flat list of tree nodes for regular expression patterns grouped by dotted category
 * names. CreateItemCollection fetches the patterns visible for a trigger and, for each one,
 * creates any missing group nodes along its category path from root to leaf. Each pattern becomes
 * a leaf whose ParentID points at its deepest group.
 */
using System;
using System.Collections.Generic;
using PatternBuilder.BusinessLayer.Services;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.RegularExpressions
{
    public class LibraryTreeItem : CategoryTreeItem
    {
        private Guid? _projectId;

        public LibraryTreeItem()
        {
        }

        public Guid? ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }

        private Regexp _pattern;
        /// <summary>
        /// Assigned only through SetPattern, so group nodes keep it null.
        /// </summary>
        public Regexp Pattern
        {
            get { return _pattern; }
        }

        private void SetPattern(Regexp value)
        {
            _pattern = value;
        }

        /// <summary>
        /// Returns all pattern leaves first, followed by every group node created along the way.
        /// </summary>
        public static List<LibraryTreeItem> CreateItemCollection(Guid editedTriggerId)
        {
            var result    = new List<LibraryTreeItem>();
            var groups    = new List<LibraryTreeItem>();
            var item      = new LibraryTreeItem();
            var regService = ServiceFactory.CreateRegexpService(true);

            // The service is disposed when the using block ends.
            using (regService)
            {
                var list = regService.GetVisibleRegexpList(editedTriggerId);
                // Numbers top-level groups in order of first appearance; child groups reuse their
                // root's number.
                var count = 0;
                
                foreach (Regexp ex in list)
                {
                    // A group whose full dotted Category matches is reused directly, skipping the
                    // path walk.
                    LibraryTreeItem grp = groups.Find(x => x.Category == ex.CategoryName);

                    if (grp == null)
                    {
                        var path = ex.CategoryName.Split('.');
                        var idx = String.Empty;

                        foreach (var s in path)
                        {

                            // PathName joins segments with '#', and idx holds the previous
                            // segment's path, which is empty at the root. For example, "Net.Mail"
                            // yields the paths "Net" and then "Net#Mail".
                            grp = groups.Find(x => x.PathName == (idx.Length == 0 ? s : idx + '#' + s));
                            if (grp == null)
                            {
                                item = groups.Find(x => x.PathName == idx);

                                grp = new LibraryTreeItem
                                {
                                    Category    = (item == null) ? s : item.Category + '.' + s,
                                    DisplayName = s,
                                    Alias       = s,
                                    ParentID    = (item == null) ? Guid.Empty : item.ID,
                                    PathName    = (item == null) ? s : item.PathName + '#' + s,
                                    Group       = (item == null) ? count++ : item.Group,
                                    ProjectId   = Guid.Empty
                                };

                                groups.Add(grp);
                                idx = grp.PathName;
                            }
                            else
                                idx = grp.PathName;
                        }

                    }

                    // Here grp is the deepest group for the category, either found directly or the
                    // last one built by the walk.
                    item = new LibraryTreeItem
                    {
                        Category    = ex.CategoryName,
                        DisplayName = ex.Name,
                        Alias       = ex.Alias,
                        ParentID    = grp.ID,
                        Group       = grp.Group,
                        ProjectId   = ex.ProjectId
                    };
                    item.SetPattern(ex);
                    result.Add(item);
                }
            }

            result.AddRange(groups);
            return result;
        }
    }
}
