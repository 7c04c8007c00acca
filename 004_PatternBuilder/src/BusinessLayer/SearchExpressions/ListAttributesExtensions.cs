using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using PatternBuilder.Core.Common;
using PatternBuilder.Core.Utils.Attributes;
using PatternBuilder.Core.Utils.Attributes.Sorting;

namespace PatternBuilder.BusinessLayer.SearchExpressions
{
    /// <summary>
    /// Applies the filters, sort and page of ListAttributes to a query, by the names of the
    /// element's properties. A filter or sort field that the element does not have is left out.
    /// Text is compared without regard to case, as the grid's filter row does.
    /// </summary>
    public static class ListAttributesExtensions
    {
        private static readonly MethodInfo MatchesMethod =
            typeof(ListAttributesExtensions).GetMethod("Matches", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// Filters, sorts and takes the asked page.
        /// </summary>
        public static IQueryable<T> ApplyAllAttributes<T>(this IQueryable<T> query, ListAttributes attributes)
        {
            query = query.ApplyAttributesWithoutPaging(attributes);
            if (attributes == null)
            {
                return query;
            }

            query = ApplySorting(query, attributes.SortExpression);
            if (attributes.Paging.FirstRowNum > 0)
            {
                query = query.Skip(attributes.Paging.FirstRowNum);
            }

            if (attributes.Paging.RowCount > 0)
            {
                query = query.Take(attributes.Paging.RowCount);
            }

            return query;
        }

        /// <summary>
        /// Filters only, so the count of all matching rows can be taken.
        /// </summary>
        public static IQueryable<T> ApplyAttributesWithoutPaging<T>(this IQueryable<T> query, ListAttributes attributes)
        {
            if (attributes == null)
            {
                return query;
            }

            ParameterExpression element = Expression.Parameter(typeof(T), "element");
            Expression condition = BuildGroup(element, attributes.FilterExpression.Filters, attributes.FilterExpression.JoinType);
            return condition == null ? query : query.Where(Expression.Lambda<Func<T, bool>>(condition, element));
        }

        private static IQueryable<T> ApplySorting<T>(IQueryable<T> query, SortExpression sortExpression)
        {
            IOrderedQueryable<T> ordered = null;
            foreach (SortField field in sortExpression.Fields.Where(f => f.Order != SortOrder.None))
            {
                PropertyInfo property = typeof(T).GetProperty(field.FieldName);
                if (property == null)
                {
                    continue;
                }

                ParameterExpression element = Expression.Parameter(typeof(T), "element");
                var key = Expression.Lambda<Func<T, object>>(
                    Expression.Convert(Expression.Property(element, property), typeof(object)), element);
                bool descending = field.Order == SortOrder.Descending;
                ordered = ordered == null
                    ? (descending ? query.OrderByDescending(key) : query.OrderBy(key))
                    : (descending ? ordered.ThenByDescending(key) : ordered.ThenBy(key));
            }

            return ordered ?? query;
        }

        private static Expression BuildGroup(ParameterExpression element, System.Collections.Generic.IEnumerable<Filter> filters, FilterJoinType joinType)
        {
            Expression result = null;
            foreach (Filter filter in filters)
            {
                Expression condition = BuildFilter(element, filter);
                if (condition == null)
                {
                    continue;
                }

                result = result == null ? condition
                    : joinType == FilterJoinType.Or ? Expression.OrElse(result, condition) : Expression.AndAlso(result, condition);
            }

            return result;
        }

        private static Expression BuildFilter(ParameterExpression element, Filter filter)
        {
            var tree = filter as TreeFilter;
            if (tree != null)
            {
                return BuildGroup(element, tree.ExpressionTrees, tree.JoinType);
            }

            var single = filter as SingleFilter;
            PropertyInfo property = single == null ? null : element.Type.GetProperty(single.PropertyName);
            if (property == null)
            {
                return null;
            }

            return Expression.Call(MatchesMethod,
                Expression.Convert(Expression.Property(element, property), typeof(object)),
                Expression.Constant(single));
        }

        private static bool Matches(object fieldValue, SingleFilter filter)
        {
            switch (filter.Condition)
            {
                case FilterCondition.Null:
                    return fieldValue == null;
                case FilterCondition.NotNull:
                    return fieldValue != null;
                case FilterCondition.In:
                    return InValues(fieldValue, filter.Value);
                case FilterCondition.NotIn:
                    return !InValues(fieldValue, filter.Value);
                case FilterCondition.Like:
                    return Like(fieldValue, filter.Value);
                case FilterCondition.NotLike:
                    return !Like(fieldValue, filter.Value);
                case FilterCondition.StartsWith:
                    return fieldValue != null && filter.Value != null &&
                        Convert.ToString(fieldValue, CultureInfo.InvariantCulture).StartsWith(
                            Convert.ToString(filter.Value, CultureInfo.InvariantCulture).Trim('%'), StringComparison.OrdinalIgnoreCase);
                case FilterCondition.EqualTo:
                    return Compare(fieldValue, filter.Value) == 0;
                case FilterCondition.NotEqualTo:
                    return Compare(fieldValue, filter.Value) != 0;
                case FilterCondition.LessThan:
                    return fieldValue != null && Compare(fieldValue, filter.Value) < 0;
                case FilterCondition.LessThanOrEqual:
                    return fieldValue != null && Compare(fieldValue, filter.Value) <= 0;
                case FilterCondition.MoreThan:
                    return fieldValue != null && Compare(fieldValue, filter.Value) > 0;
                case FilterCondition.MoreThanOrEqual:
                    return fieldValue != null && Compare(fieldValue, filter.Value) >= 0;
                default:
                    // Raw, Exists and NotExists name SQL that a list of objects cannot run.
                    return true;
            }
        }

        private static bool InValues(object fieldValue, object values)
        {
            var list = values as IEnumerable;
            if (list == null || values is string)
            {
                return Compare(fieldValue, values) == 0;
            }

            return list.Cast<object>().Any(value => Compare(fieldValue, value) == 0);
        }

        /// <summary>
        /// T-SQL LIKE: % stands for any run of characters and _ for one character.
        /// </summary>
        private static bool Like(object fieldValue, object pattern)
        {
            if (fieldValue == null || pattern == null)
            {
                return false;
            }

            string regex = "^" + Regex.Escape(Convert.ToString(pattern, CultureInfo.InvariantCulture))
                .Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(Convert.ToString(fieldValue, CultureInfo.InvariantCulture), regex,
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        private static int Compare(object fieldValue, object value)
        {
            if (fieldValue == null || value == null)
            {
                return fieldValue == null && value == null ? 0 : fieldValue == null ? -1 : 1;
            }

            if (fieldValue is string || value is string && !(fieldValue is IConvertible))
            {
                return string.Compare(Convert.ToString(fieldValue, CultureInfo.InvariantCulture),
                    Convert.ToString(value, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            }

            object converted = value;
            if (value.GetType() != fieldValue.GetType())
            {
                try
                {
                    converted = fieldValue is Guid ? Guid.Parse(value.ToString())
                        : Convert.ChangeType(value, fieldValue.GetType(), CultureInfo.InvariantCulture);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    return string.Compare(fieldValue.ToString(), value.ToString(), StringComparison.OrdinalIgnoreCase);
                }
            }

            return ((IComparable)fieldValue).CompareTo(converted);
        }
    }
}
