using System;

namespace PatternBuilder.Core.Utils.Attributes
{
    /// <summary>
    /// A condition on one field: the field, its type, the comparison and the value (a list of
    /// values for In and NotIn).
    /// </summary>
    [Serializable]
    public class SingleFilter : Filter
    {
        public SingleFilter(string propertyName, FieldType fieldType, FilterCondition condition, object value)
        {
            PropertyName = propertyName;
            FieldType = fieldType;
            Condition = condition;
            Value = value;
        }

        public string PropertyName { get; private set; }

        public FieldType FieldType { get; private set; }

        public FilterCondition Condition { get; private set; }

        public object Value { get; private set; }
    }
}
