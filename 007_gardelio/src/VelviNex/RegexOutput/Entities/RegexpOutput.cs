/*
 * Plain data record for one regular expression: its pattern text, alias, description, sample
 * match, category, two display and matching flags, and an integer group.
 */
using System;

namespace VelviNex.RegexOutput.Entities
{
    public class RegexpOutput
    {
        public Guid Id { get; set; }
        public string Expression { get; set; }
        public string Alias { get; set; }
        public string Description { get; set; }
        public string MatchExample { get; set; }
        public string CategoryName { get; set; }
        public bool ShowInUi { get; set; }
        public bool UseForMatch { get; set; }
        public int Group { get; set; }
    }
}
