/*
 * Plain data record holding two Guids, a pair of integer grid indexes and a free-form options
 * string.
 */
using System;

namespace VelviNex.RegexOutput.Entities
{
    public class RegexpRelationItem
    {
        public Guid Id { get; set; }
        public Guid ChildId { get; set; }
        public int IndexX { get; set; }
        public int IndexY { get; set; }
        public string Options { get; set; }
    }
}
