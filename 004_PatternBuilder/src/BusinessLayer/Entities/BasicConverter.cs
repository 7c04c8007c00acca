using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PatternBuilder.BusinessLayer.Entities
{
    /// <summary>
    /// Copies an object into a new T by property name. A property is copied when T has a writable
    /// property of that name whose type takes the value as it is or through a plain conversion
    /// (a count into a flag, for example); the other properties of T keep their defaults.
    /// </summary>
    public static class BasicConverter<T> where T : new()
    {
        private static readonly Dictionary<string, PropertyInfo> targetProperties =
            typeof(T).GetProperties().Where(p => p.CanWrite).ToDictionary(p => p.Name);

        public static T Convert(object source)
        {
            var result = new T();
            if (source == null)
            {
                return result;
            }

            foreach (PropertyInfo property in source.GetType().GetProperties().Where(p => p.CanRead))
            {
                PropertyInfo target;
                if (!targetProperties.TryGetValue(property.Name, out target))
                {
                    continue;
                }

                object value = property.GetValue(source, null);
                Type targetType = Nullable.GetUnderlyingType(target.PropertyType) ?? target.PropertyType;
                if (value == null || target.PropertyType.IsInstanceOfType(value))
                {
                    if (value != null || !target.PropertyType.IsValueType || Nullable.GetUnderlyingType(target.PropertyType) != null)
                    {
                        target.SetValue(result, value, null);
                    }
                }
                else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(targetType))
                {
                    target.SetValue(result, System.Convert.ChangeType(value, targetType), null);
                }
            }

            return result;
        }
    }
}
