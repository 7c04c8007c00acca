using System;
using System.Linq;

namespace PatternBuilder.Storage.MsSqlStorage
{
    public partial class DataContext
    {
        /// <summary>
        /// Files a pattern under a category; an unknown pattern changes nothing.
        /// </summary>
        internal void boy(Guid patternId, string categoryName)
        {
            Regexp regexp = Regexps.FirstOrDefault(r => r.Id == patternId);
            if (regexp != null)
            {
                regexp.CategoryName = categoryName;
            }
        }
    }
}
