/*
 * Plain data holder for a named item with a Guid id, a description and an IsSpecial flag; every
 * property gets and sets its backing field directly with no checks, so unset strings stay null.
 */
using System;

namespace PatternBuilder.Core.Entities.Data
{
    public class PropertyItem
    {
        public PropertyItem()
        {

        }

        private Guid id;
        private string name;
        private string description;
        private bool isSpecial;

        public Guid Id
        {
            get { return id; }
            set
            {
                id = value;
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
            }
        }

        public bool IsSpecial
        {
            get { return isSpecial; }
            set
            {
                isSpecial = value;
            }
        }
    }
}
