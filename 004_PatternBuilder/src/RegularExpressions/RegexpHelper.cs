using System.Collections.Generic;
using System.Windows.Forms;
using PatternBuilder.BusinessLayer.RegularExpression;
using PatternBuilder.BusinessLayer.Services;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.RegularExpressions
{
    /// <summary>
    /// Category names of the pattern list and the editing of one pattern.
    /// </summary>
    public static class RegexpHelper
    {
        /// <summary>
        /// The first row of the category list, which lists every pattern (the name the pattern
        /// store gives it).
        /// </summary>
        public const string AllCategories = "List Category";

        /// <summary>
        /// Where a pattern created from the all-patterns row is filed.
        /// </summary>
        public const string EmptyCategory = "General";

        /// <summary>
        /// Edits a stored pattern and saves it. With addRelations the pattern designer edits the
        /// pattern with its parts (relations, read from the store when null); otherwise the simple
        /// dialog edits its fields and the parts stay. On OK the edited pattern and parts come
        /// back through the refs and true is returned; Cancel changes nothing.
        /// </summary>
        public static bool EditRegexpWithRel(bool addRelations, ref List<RegexpRelationItem> relations, ref Regexp regexp)
        {
            if (regexp == null)
            {
                return false;
            }

            using (IRegexpService service = ServiceFactory.CreateRegexpService(true))
            {
                if (addRelations)
                {
                    using (var designer = new PatternDesinger(true))
                    {
                        designer.Regexp = regexp;
                        designer.Relations = relations ?? service.GetRegexpRelations(regexp.Id);
                        if (designer.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }

                        regexp = designer.Regexp;
                        relations = designer.Relations;
                        return true;
                    }
                }

                using (var dialog = new RegexpCreateDialog())
                {
                    // A compound pattern's expression is built from its parts, so only a simple
                    // pattern's expression is typed.
                    dialog.ManualUserExpression = !service.IsRegexpHasChilds(regexp.Id);
                    dialog.Regexp = regexp;
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }

                    service.UpdateRegexpWithRelations(regexp, null, true);
                    return true;
                }
            }
        }
    }
}
