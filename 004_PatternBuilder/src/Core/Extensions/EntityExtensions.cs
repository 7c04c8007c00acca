/*
 * Copies property values from one object onto another by reflection, matching public properties by
 * name and exact type. Writable properties are copied, except those with a LINQ to SQL
 * ColumnAttribute marked as primary key when exclusion is on, which it is by default. Values
 * overwritten so far are recorded; if any copy throws, they are written back, the error is logged,
 * and false is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using log4net;

namespace PatternBuilder.Core.Extensions
{
    public static class EntityExtensions
    {
        static readonly ILog _logger = LogManager.GetLogger(typeof(EntityExtensions));

        public static bool Assign(this object assignee, object assignor)
        {
            return Assign(assignee, assignor, true);
        }

        /// <summary>
        /// Throws for a null assignor; assignor properties with the same name but a different type
        /// are skipped.
        /// </summary>
        public static bool Assign(this object assignee, object assignor, bool excludePrimaryKey)
        {

            if (assignor == null)
            {
                throw new ArgumentNullException("assignor");
            }

            PropertyInfo[] properties = assignee.GetType().GetProperties();
            PropertyInfo[] assignorProperties = assignor.GetType().GetProperties();
            // dictionary for keep <property,value> for revert
            Dictionary<PropertyInfo, object> temp = new Dictionary<PropertyInfo, object>();
            foreach (PropertyInfo property in properties)
            {
                try
                {
                    if (!IsValidProperty(property, excludePrimaryKey))
                    {
                        continue;
                    }

                    PropertyInfo assignorProperty = assignorProperties
                        .Where(x => x.Name == property.Name && x.PropertyType == property.PropertyType)
                        .FirstOrDefault();

                    if (assignorProperty != null)
                    {
                        // keep value into temp dictionary
                        object temporaryObject = property.GetValue(assignee, null);


                        // assign value of assignor into assignee
                        property.SetValue(assignee, assignorProperty.GetValue(assignor, null), null);
                        // Recorded only after SetValue succeeds, so a property whose set threw is
                        // not in the revert list; each property is visited once, so Add never
                        // meets a duplicate key.
                        temp.Add(property, temporaryObject);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error("Unable to assign.", ex);
                    // if error try to restore changed values
                    foreach (PropertyInfo propertyInfo in temp.Keys)
                    {
                        propertyInfo.SetValue(assignee, temp[propertyInfo], null);
                    }

                    // Returns after the first failure, so properties later in the list are never
                    // read or set.
                    return false;
                }
   
            }

            return true;
        }

        /// <summary>
        /// Rejects read-only properties; a property without ColumnAttribute always qualifies, and
        /// one with it is skipped only when it is a primary key and excludePrimaryKey is true.
        /// </summary>
        private static bool IsValidProperty(PropertyInfo property, bool excludePrimaryKey)
        {
            if ((property == null) || !(property.CanWrite))
            {
                return false;
            }

            object[] custom = property.GetCustomAttributes(typeof(ColumnAttribute), false);
            if (custom.Count() == 0)
                return true;

            return !excludePrimaryKey || !((ColumnAttribute)custom[0]).IsPrimaryKey;
        }
    }
}
