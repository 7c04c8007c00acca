using System;

namespace PatternBuilder.Core.Utils
{
    /// <summary>
    /// Names the database field a property is stored in when it differs from the property's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DataBasePropertyNameAttribute : Attribute
    {
        public DataBasePropertyNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
