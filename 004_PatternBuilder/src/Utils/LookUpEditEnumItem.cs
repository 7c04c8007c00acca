using System;

namespace PatternBuilder.Utils
{
    /// <summary>
    /// An enum value as a look-up item: Value is the value, Name the text shown for it (its
    /// description from EnumDescriptor, or its name).
    /// </summary>
    public class LookUpEditEnumItem<TEnumType>
    {
        public LookUpEditEnumItem(string name)
        {
            Value = (TEnumType)Enum.Parse(typeof(TEnumType), name);
            Name = EnumDescriptor.GetDescription((Enum)(object)Value);
        }

        public TEnumType Value { get; private set; }

        public string Name { get; private set; }
    }
}
