/*
 * A list of unit descriptors that adds lookup by unit name and a sort by name in place.
 */
using System.Collections.Generic;
using System.Linq;

namespace PatternBuilder.Converter.Collections
{
    public class UnitDescriptorCollection : List<UnitDescriptior>
    {
        public UnitDescriptorCollection() { }

        public UnitDescriptior this[string descriptorName]
        {
            // Returns the first exact name match, or null when none exists.
            get { return this.FirstOrDefault(d => d.UnitName == descriptorName); }
        }

        public void Sort()
        {
            this.Sort((UnitDescriptior d1, UnitDescriptior d2) => d1.UnitName.CompareTo(d2.UnitName));
        }
    }
}
