/*
 * Pairs a List<T> with a separate long TotalCount; the two are set independently, and nothing
 * keeps the count equal to the list's length.
 */
using System.Collections.Generic;

namespace PatternBuilder.Core.Entities
{
    public class BusinessList<T>
    {
        private long totalCount;
        /// <summary>
        /// Stays null until assigned, because the constructor does not create it.
        /// </summary>
        private List<T> list;

        public BusinessList()
        {

        }

        public long TotalCount
        {
            get { return totalCount; }
            set
            {
                totalCount = value;
            }
        }

        public List<T> List
        {
            get { return list; }
            set
            {
                list = value;
            }
        }
    }
} 
