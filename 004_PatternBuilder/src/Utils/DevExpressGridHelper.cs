/*
 * Converts the active filter criteria of a DevExpress GridView into the application's own filter
 * model by appending SingleFilter and TreeFilter entries to ListAttributes.FilterExpression.
 * ApplyFilters looks at the root criteria type and passes it to one of three GetFilters overloads.
 * The group overload walks operands recursively and sets the And/Or join. The function overload
 * handles StartsWith/Contains and the Outlook-style date intervals. The single-filter overload
 * turns a binary or In comparison into one filter. Values are converted to the type listed for
 * their column in the fields map, columns named in coloredFields are renamed to
 * Constants.COLUMN_COLORED, and relative date intervals become from/till ranges taken from the
 * local clock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid;
using PatternBuilder.Core.Common;
using PatternBuilder.Core.Utils.Attributes;

namespace PatternBuilder.Utils
{
    /// <summary>
    /// Holds no state: every method works only on its arguments, and filters are appended to the
    /// existing FilterExpression without clearing it first.
    /// </summary>
    public static class DevExpressGridHelper
    {
        #region Public methods

        /// <summary>
        /// Adds the active filter of the grid control to the list attributes
        /// </summary>
        /// <param name="mainView">Main view</param>
        /// <param name="listAttributes">List attributes</param>
        /// <param name="coloredFields">Colored fields</param>
        /// <param name="fields">All fields</param>
        public static void ApplyFilters(GridView mainView, ListAttributes listAttributes, List<string> coloredFields, Dictionary<FieldType, List<string>> fields)
        {
            // Receives the result only from the branches that build exactly one filter; the group
            // and function branches add their filters themselves and leave this null.
            SingleFilter expressionFilter = null;

            // If we have group operator
            if (mainView.ActiveFilterCriteria is GroupOperator)
            {
                GroupOperator gOperator = (GroupOperator) mainView.ActiveFilterCriteria;

                // Passing null as the tree makes the group's And/Or the join type of the top-level
                // FilterExpression and sends its direct filters straight to
                // FilterExpression.Filters.
                GetFilters(listAttributes, null, gOperator, coloredFields, fields);
            }
            else if (mainView.ActiveFilterCriteria is BinaryOperator)
            {
                // The single-filter overload returns null when the left side of the comparison is
                // not a column, and then nothing is added.
                expressionFilter = GetFilters(mainView.ActiveFilterCriteria, coloredFields, fields);
            }
            else if (mainView.ActiveFilterCriteria is UnaryOperator)
            {
                UnaryOperator unaryOper = (UnaryOperator) mainView.ActiveFilterCriteria;

                // The unary type is passed down so that, for example, Not([Name] = 'x') becomes a
                // NotEqualTo filter rather than EqualTo.
                expressionFilter = GetFilters(unaryOper.Operand, coloredFields, fields, unaryOper.OperatorType);
            }
            else if (mainView.ActiveFilterCriteria is FunctionOperator)
            {
                // The function overload needs only the Int32 column names; when the map has no
                // Int32 entry, the empty list makes every column be treated as a string.
                List<string> intFields = fields.ContainsKey(FieldType.Int32) ? fields[FieldType.Int32] : new List<string>();

                GetFilters(listAttributes, null, (FunctionOperator) mainView.ActiveFilterCriteria, coloredFields, intFields);
            }
            else if (mainView.ActiveFilterCriteria is InOperator)
            {
                expressionFilter = GetFilters(mainView.ActiveFilterCriteria, coloredFields, fields);
            }

            // A null criteria (no active filter) matches none of the type checks above and leaves
            // this null, so nothing is added.
            if (expressionFilter != null)
            {
                listAttributes.FilterExpression.Filters.Add(expressionFilter);
            }
        }
        #endregion

        #region Private static methods

        /// <summary>
        /// Adds the filters of a group operator to the list attributes
        /// </summary>
        /// <param name="listAttributes">List attributes</param>
        /// <param name="gExpressionTrees">Group expression trees</param>
        /// <param name="gOperator">Group operator</param>
        /// <param name="coloredFields">Colored fields</param>
        /// <param name="fields">Grid fields</param>
        private static void GetFilters(ListAttributes listAttributes, TreeFilter gExpressionTrees, GroupOperator gOperator, List<string> coloredFields, Dictionary<FieldType, List<string>> fields)
        {
            // We are gettting 'AND' or 'OR'
            FilterJoinType joinType = gOperator.OperatorType == GroupOperatorType.And ? FilterJoinType.And : FilterJoinType.Or;

            // The top-level call (null tree) sets the join of the whole FilterExpression; a nested
            // call sets it only on the tree created for that subgroup.
            if ( gExpressionTrees == null )
            {
                listAttributes.FilterExpression.JoinType = joinType;
            }
            else
            {
                gExpressionTrees.JoinType = joinType;
            }

            // Each operand is routed by type: unary results are collected in expressionFilter and
            // placed at the end of the loop body, while function, group, binary and In operands
            // add their filters directly.
            foreach (CriteriaOperator criteriaOperator in gOperator.Operands)
            {
                SingleFilter expressionFilter = null;

                //Single filter
                if (criteriaOperator is UnaryOperator)
                {
                    UnaryOperator unaryOper = (UnaryOperator) criteriaOperator;

                    expressionFilter = GetFilters(unaryOper.Operand, coloredFields, fields, unaryOper.OperatorType);
                }
                else if (criteriaOperator is FunctionOperator)
                {
                    // An empty list when the map has no Int32 entry makes every function value be
                    // handled as a string.
                    List<string> intFields = fields.ContainsKey(FieldType.Int32) ? fields[FieldType.Int32] : new List<string>();

                    // Passing gExpressionTrees lets value-based function filters land in the
                    // current subgroup; date-interval ranges still go to the top-level list,
                    // because DateFilter writes there.
                    GetFilters(listAttributes, gExpressionTrees, (FunctionOperator) criteriaOperator, coloredFields, intFields);
                }
                else if (criteriaOperator is GroupOperator)
                {
                    // Recursion
                    TreeFilter expressionTree = new TreeFilter();
                    // The recursive call fills the new tree with this subgroup's join type and its
                    // unary and function-value filters before the tree is stored.
                    GetFilters(listAttributes, expressionTree, (GroupOperator) criteriaOperator, coloredFields, fields);

                    // The finished subgroup tree is appended to the top-level Filters list, not to
                    // gExpressionTrees, so a group nested two levels deep appears beside its
                    // parent rather than inside it.
                    listAttributes.FilterExpression.Filters.Add(expressionTree);
                }
                else if (criteriaOperator is BinaryOperator || criteriaOperator is InOperator)
                {
                    // Binary and In filters go to the top-level list directly, even while a nested
                    // group is being processed, so they do not take that subgroup's join type.
                    SingleFilter filter = GetFilters(criteriaOperator, coloredFields, fields);

                    // NOTE: added to fix bug after select value in enum filter and then set condition by hand e.g. "SourceKey Is Null Or ..."
                    listAttributes.FilterExpression.Filters.Add(filter);
                }
                else
                {
                    // Any other operator type reaches the single-filter overload, which returns
                    // null for anything but binary and In, so such operands add nothing.
                    expressionFilter = GetFilters(criteriaOperator, coloredFields, fields);
                }

                if (expressionFilter != null)
                {
                    // Inside a subgroup the filter joins that tree and so takes the subgroup's
                    // join type; at top level it goes into FilterExpression.Filters.
                    if (gExpressionTrees != null)
                    {
                        gExpressionTrees.ExpressionTrees.Add(expressionFilter);
                    }
                    else
                    {
                        listAttributes.FilterExpression.Filters.Add(expressionFilter);
                    }
                }
            }
        }

        /// <summary>
        /// Method for parce and returns filters
        /// </summary>
        /// <param name="listAttributes">List attributes</param>
        /// <param name="gExpressionTrees">Group expression list</param>
        /// <param name="callback">Call back function</param>
        /// <param name="coloredFields">Colored fields</param>
        /// <param name="fields">Grid fields</param>
        private static void GetFilters(
            ListAttributes listAttributes,
            TreeFilter gExpressionTrees,
            FunctionOperator callback,
            List<string> coloredFields,
            List<string> fields)
        {
            // Kept across loop iterations: a value becomes a filter only after a column operand
            // has set this, so a value that appears before any column is skipped.
            string propertyName = null;
            object value;

            foreach (CriteriaOperator criteriaOperator in callback.Operands)
            {
                if (criteriaOperator is FunctionOperator)
                {
                    // A nested function is handled with the same tree and field list; the loop
                    // then continues with the outer function's remaining operands.
                    GetFilters(listAttributes, gExpressionTrees, (FunctionOperator) criteriaOperator, coloredFields, fields);
                }

                if (criteriaOperator is OperandProperty)
                {
                    OperandProperty operProperty = (OperandProperty) criteriaOperator;

                    // Columns listed in coloredFields are filtered under Constants.COLUMN_COLORED,
                    // and the Int32 lookup below then uses that mapped name.
                    if (coloredFields != null && coloredFields.Contains(operProperty.PropertyName))
                    {
                        propertyName = Constants.COLUMN_COLORED;
                    }
                    else
                    {
                        propertyName = operProperty.PropertyName;
                    }

                    // Runs for every column operand; it adds a date range only when the function
                    // is an Outlook-interval or IsThis* type and does nothing for StartsWith,
                    // Contains and the rest.
                    ParceDateRelatedFilters(listAttributes, operProperty, callback);
                }
                else if (criteriaOperator is OperandValue && propertyName != null)
                {
                    OperandValue operValue = (OperandValue) criteriaOperator;

                    // StartsWith maps to StartsWith, Contains to Like, and any other function type
                    // to EqualTo.
                    FilterCondition condition = GetFilterCondition(callback.OperatorType);

                    // Reset for each value so that a failed parse cannot reuse a value from an
                    // earlier operand.
                    value = null;

                    FieldType fieldType;

                    // A null value skips the Int32 branch and also leaves value null in the string
                    // branch, so no filter is created.
                    if (fields.Contains(propertyName) && operValue.Value != null)
                    {
                        fieldType = FieldType.Int32;

                        try
                        {
                            // Constants.DEVEXPRESS_PERCENT is stripped before parsing, so
                            // Contains([Qty], '12') gives Like with value 12. A FormatException
                            // leaves value null; an OverflowException for numbers beyond the Int32
                            // range is not caught here.
                            value = int.Parse(operValue.Value.ToString().Replace(Constants.DEVEXPRESS_PERCENT, string.Empty));

                            // Integer columns keep comparison conditions and Like; StartsWith, the
                            // only other condition GetFilterCondition can return, becomes EqualTo.
                            if (condition != FilterCondition.Like && condition != FilterCondition.EqualTo && condition != FilterCondition.LessThan && condition != FilterCondition.LessThanOrEqual && condition != FilterCondition.MoreThan && condition != FilterCondition.MoreThanOrEqual && condition != FilterCondition.NotEqualTo)
                            {
                                condition = FilterCondition.EqualTo;
                            }
                        }
                        catch (FormatException)
                        {
                            // Not a number, so no filter is added
                        }
                    }
                    else
                    {
                        fieldType = FieldType.String;

                        if (operValue.Value != null)
                        {
                            // Strings are trimmed, so ' abc ' is stored as 'abc'; a value made
                            // only of spaces becomes empty but still yields a filter.
                            value = operValue.Value.ToString().Trim();

                            string str = value.ToString();

                            // For Like, the text is wrapped only when it does not already begin
                            // with '%'. 'abc' becomes DEVEXPRESS_PERCENT + 'abc' +
                            // DEVEXPRESS_PERCENT, while '%abc' is left as it is, and an empty
                            // string is not wrapped.
                            if (condition == FilterCondition.Like && str.Length > 0 && str[0] != '%')
                            {
                                value = Constants.DEVEXPRESS_PERCENT + value;

                                string likeValue = value.ToString();

                                // This check runs on the already prefixed text, so the suffix is
                                // added only when its last character is not '%'.
                                if (likeValue[likeValue.Length - 1] != '%')
                                {
                                    value = value + Constants.DEVEXPRESS_PERCENT;
                                }
                            }
                        }
                    }

                    if (value != null)
                    {
                        SingleFilter expressionFilter = new SingleFilter(propertyName, fieldType, condition, value);

                        if (gExpressionTrees != null)
                        {
                            gExpressionTrees.ExpressionTrees.Add(expressionFilter);
                        }
                        else
                        {
                            listAttributes.FilterExpression.Filters.Add(expressionFilter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parce function operators. Operators connected with dates.
        /// </summary>
        /// <param name="listAttributes">List attributes</param>
        /// <param name="operProperty">Operand properties</param>
        /// <param name="functionOperator">Function parameters</param>
        private static void ParceDateRelatedFilters(ListAttributes listAttributes, OperandProperty operProperty, FunctionOperator functionOperator)
        {
            // This operators are calling only for datetime fields
            FieldType fieldType = FieldType.DateTime;

            // All relative ranges are computed from the local calendar date, as the grid shows it.
            // Each range has an inclusive start and an exclusive end.
            DateTime utcNow = DateTime.Now;
            // Only the date part is used, so every range boundary falls at local midnight.
            DateTime today = utcNow.Date;

            // Function types not listed here, such as StartsWith or Contains, match no case and
            // add nothing. Each matched case adds to the top-level FilterExpression.Filters, using
            // the raw column name without the coloredFields mapping.
            switch (functionOperator.OperatorType)
            {
                case FunctionOperatorType.IsOutlookIntervalBeyondThisYear:
                    // The range is open-ended: in any month of year Y, only dates on or after 1
                    // January of Y+1 match.
                    utcNow = new DateTime(today.Year, 1, 1);

                    // Plus this year
                    DateTime date = utcNow.AddYears(1);

                    SingleFilter expressionFilter = new SingleFilter(operProperty.PropertyName, fieldType, FilterCondition.MoreThanOrEqual, date);
                    listAttributes.FilterExpression.Filters.Add(expressionFilter);

                    break;

                case FunctionOperatorType.IsOutlookIntervalEarlierThisMonth:
                    // The range runs from day 1 of this month to seven days before the week start
                    // returned by LastMonday. With a Monday-first culture on a Wednesday, that end
                    // is nine days back.
                    DateTime start = new DateTime(today.Year, today.Month, 1);

                    // Subctract a week from the last Monday
                    utcNow = LastMonday(today);
                    DateTime end = utcNow.AddDays(-7);

                    DateFilter(listAttributes, operProperty, fieldType, start, end);

                    break;

                case FunctionOperatorType.IsOutlookIntervalEarlierThisWeek:
                    // From the last Monday till yesterday
                    DateTime earlierWeekStart = LastMonday(today);
                    // Rebuilds today at midnight; the range then runs from the week start to
                    // yesterday as the exclusive end.
                    utcNow = new DateTime(today.Year, today.Month, today.Day);
                    DateTime earlierWeekEnd = utcNow.AddDays(-1);

                    DateFilter(listAttributes, operProperty, fieldType, earlierWeekStart, earlierWeekEnd);

                    break;

                case FunctionOperatorType.IsOutlookIntervalEarlierThisYear:
                    // From the first day of this year till the first day of this month
                    DateTime earlierYearStart = new DateTime(today.Year, 1, 1);
                    // In the fifth month, for example, the range runs from 1 January up to, but
                    // not including, day 1 of the fifth month.
                    DateTime earlierYearEnd = new DateTime(today.Year, today.Month, 1);

                    DateFilter(listAttributes, operProperty, fieldType, earlierYearStart, earlierYearEnd);

                    break;

                case FunctionOperatorType.IsOutlookIntervalLastWeek:
                    // Subctract a week from the last Monday
                    utcNow = LastMonday(today);
                    // Runs from seven days before the current week start up to that start, which
                    // is the whole previous week by the culture's first day.
                    DateTime startWeek = utcNow.AddDays(-7);

                    // Now we are geting the last Mondays as last week end
                    DateTime lastMonday = LastMonday(today);

                    new SingleFilter(operProperty.PropertyName, fieldType, FilterCondition.MoreThanOrEqual, startWeek);
                    DateFilter(listAttributes, operProperty, fieldType, startWeek, lastMonday);

                    break;

                case FunctionOperatorType.IsOutlookIntervalLaterThisMonth:
                    utcNow = LastMonday(today);

                    // Plus two weeks to the last Monday
                    DateTime mondayDate = utcNow.AddDays(14);
                    // The end is day 1 of the month after the one that contains mondayDate. If the
                    // week start falls on day 20 of a 30-day month, mondayDate is day 4 of the
                    // next month and the end is day 1 of the month after that.
                    utcNow = new DateTime(mondayDate.Year, mondayDate.Month, 1);

                    // Plus one month so we are geting the first day of the next month
                    DateTime nextMonthStart = utcNow.AddMonths(1);

                    DateFilter(listAttributes, operProperty, fieldType, mondayDate, nextMonthStart);

                    break;

                case FunctionOperatorType.IsOutlookIntervalLaterThisWeek:
                    // With a Monday-first culture on a Wednesday, the start is Friday,
                    // LastMonday(Friday) is this Monday and the end is next Monday, so Friday
                    // through Sunday match.
                    start = new DateTime(today.Year, today.Month, today.Day);

                    // Plus two days to today
                    DateTime nextWeekStart = start.AddDays(2);

                    // Now we are geting the last Mondays
                    lastMonday = LastMonday(nextWeekStart);

                    // Plus a week to the last Monday, so we are geting the end of this week
                    DateTime nextWeekEnd = lastMonday.AddDays(7);

                    DateFilter(listAttributes, operProperty, fieldType, nextWeekStart, nextWeekEnd);

                    break;

                case FunctionOperatorType.IsOutlookIntervalLaterThisYear:
                    // Geting the first day of this month
                    start = new DateTime(today.Year, today.Month, 1);

                    // Plus a month to get the first day of the next month
                    DateTime nextYearStart = start.AddMonths(1);

                    // Geting the first day of this year
                    utcNow = new DateTime(today.Year, 1, 1);

                    // Plus a year from this year start for geting the next year first day
                    DateTime nextYearEnd = utcNow.AddYears(1);

                    // From day 1 of next month up to 1 January of next year; in the last month of
                    // the year both bounds are 1 January of next year, so the range is empty.
                    DateFilter(listAttributes, operProperty, fieldType, nextYearStart, nextYearEnd);

                    break;

                case FunctionOperatorType.IsOutlookIntervalNextWeek:
                    utcNow = LastMonday(today);
                    // The range spans seven days: from the start of next week to the start of the
                    // week after it.
                    DateTime next30DaysStart = utcNow.AddDays(7);
                    DateTime next30DaysFinish = next30DaysStart.AddDays(7);

                    DateFilter(listAttributes, operProperty, fieldType, next30DaysStart, next30DaysFinish);

                    break;

                case FunctionOperatorType.IsOutlookIntervalPriorThisYear:
                    utcNow = new DateTime(today.Year, 1, 1);

                    // Open-ended: matches everything strictly before 1 January of this year.
                    expressionFilter = new SingleFilter(operProperty.PropertyName, fieldType, FilterCondition.LessThan, utcNow);
                    listAttributes.FilterExpression.Filters.Add(expressionFilter);

                    break;

                case FunctionOperatorType.IsOutlookIntervalToday:
                    // The range from today up to tomorrow covers the whole current local day,
                    // including any time of day.
                    DateFilter(listAttributes, operProperty, fieldType, today, today.AddDays(1));
                    break;

                case FunctionOperatorType.IsOutlookIntervalTomorrow:
                    DateFilter(listAttributes, operProperty, fieldType, today.AddDays(1), today.AddDays(2));
                    break;

                case FunctionOperatorType.IsOutlookIntervalYesterday:
                    DateFilter(listAttributes, operProperty, fieldType, today.AddDays(-1), today);
                    break;

                case FunctionOperatorType.IsThisMonth:
                    // Subtracting Day - 1 days lands on day 1: on day 17, AddDays(-16) gives day
                    // 1.
                    DateTime monthStart = today.AddDays(1 - today.Day);
                    DateTime monthFinish = monthStart.AddMonths(1);

                    DateFilter(listAttributes, operProperty, fieldType, monthStart, monthFinish);
                    break;

                // Unlike the Outlook cases, this week starts on Sunday whatever the culture,
                // because DayOfWeek counts Sunday as 0: on a Wednesday (3) the start is three days
                // back.
                case FunctionOperatorType.IsThisWeek:
                    // Now we are geting the start of this week
                    DateTime weekStart = today.AddDays(-(int) today.DayOfWeek);

                    // Plus a week to the start, so we are geting the end of this week
                    DateTime weekEnd = weekStart.AddDays(7);

                    DateFilter(listAttributes, operProperty, fieldType, weekStart, weekEnd);
                    break;

                case FunctionOperatorType.IsThisYear:
                    DateTime yearStart = new DateTime(today.Year, 1, 1);
                    DateTime yearFinish = yearStart.AddYears(1);

                    DateFilter(listAttributes, operProperty, fieldType, yearStart, yearFinish);
                    break;
            }
        }

        /// <summary>
        /// Get parametres for dates filter
        /// </summary>
        /// <param name="listAttributes">List attributes</param>
        /// <param name="operProperty">Operand properties</param>
        /// <param name="fieldFype">Field type</param>
        /// <param name="from">Date from</param>
        /// <param name="till">Date till</param>
        private static void DateFilter(ListAttributes listAttributes, OperandProperty operProperty, FieldType fieldFype, DateTime from, DateTime till)
        {
            // Builds an And tree of '>= from' and '< till' on the same column and type, and always
            // adds it to the top-level Filters list.
            TreeFilter expressionTree = new TreeFilter
            {
                ExpressionTrees = new List<Filter>
                {
                    new SingleFilter(operProperty.PropertyName, fieldFype, FilterCondition.MoreThanOrEqual, from),
                    new SingleFilter(operProperty.PropertyName, fieldFype, FilterCondition.LessThan, till)
                },
                JoinType = FilterJoinType.And
            };

            listAttributes.FilterExpression.Filters.Add(expressionTree);
        }

        /// <summary>
        /// Geting last Monday
        /// </summary>
        /// <param name="date">Current time</param>
        /// <returns>Last Monday</returns>
        private static DateTime LastMonday(DateTime date)
        {
            // Counts days since the culture's first day of the week. With a Monday-first culture,
            // a Wednesday gives 3 - 1 = 2, and a Sunday gives -1, which becomes 6, so it maps back
            // to the Monday before it. With a Sunday-first culture the result is the Sunday
            // before.
            int days = (int)date.DayOfWeek - (int) CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            if ( days < 0)
            {
                days = 6;
            }

            // When date is itself the first day of the week, days is 0 and the same date is
            // returned.
            return date.AddDays(-days);
        }

        /// <summary>
        /// Returns expression filter
        /// </summary>
        /// <param name="criteriaOperator">Criteria operator</param>
        /// <param name="coloredFields">Colored fields</param>
        /// <param name="fields">Grid fields</param>
        /// <param name="unaryOperatorType">Unaryoperator type</param>
        /// <returns>Expression filter</returns>
        private static SingleFilter GetFilters(CriteriaOperator criteriaOperator, List<string> coloredFields, Dictionary<FieldType, List<string>> fields, UnaryOperatorType? unaryOperatorType = null)
        {
            // Only comparisons with a column on the left are converted; a comparison with an
            // expression on the left, or any other operator type, returns null.
            if (criteriaOperator is BinaryOperator)
            {
                BinaryOperator binaryOperator = (BinaryOperator) criteriaOperator;

                OperandProperty leftOperator = binaryOperator.LeftOperand as OperandProperty;

                if (leftOperator != null)
                {
                    return BinaryFilter(unaryOperatorType, binaryOperator, leftOperator, coloredFields, fields);
                }
            }
            else if (criteriaOperator is InOperator)
            {
                InOperator inOperator = (InOperator)criteriaOperator;

                OperandProperty leftOperator = inOperator.LeftOperand as OperandProperty;
                
                if ( leftOperator != null )
                {
                    return InFilter(inOperator, leftOperator, coloredFields, fields);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns expression filter for In operator
        /// </summary>
        /// <param name="inOperator">In operator</param>
        /// <param name="leftOperator">Left operator</param>
        /// <param name="coloredFields">Colored fields</param>
        /// <param name="fields">Grid fields</param>
        /// <returns>Expression filter</returns>
        private static SingleFilter InFilter(InOperator inOperator, OperandProperty leftOperator, List<string> coloredFields, Dictionary<FieldType, List<string>> fields)
        {
            // in case we've sorted the column
            string propertyName = coloredFields != null && coloredFields.Contains(leftOperator.PropertyName) ? Constants.COLUMN_COLORED : leftOperator.PropertyName;

            FilterCondition filterCondition = FilterCondition.In;
            // Stays String only for an empty list; otherwise ParseFilters overwrites it for each
            // value, so the last value's type is used.
            FieldType fieldType = FieldType.String;

            List<object> value = new List<object>();

            foreach (CriteriaOperator criteriaOperator in inOperator.Operands)
            {
                // Each operand is cast directly, so an In list holding anything other than a plain
                // value throws InvalidCastException.
                OperandValue rightOperand = (OperandValue)criteriaOperator;

                object objValue = null;
                objValue = ParseFilters(leftOperator, rightOperand, fields, out fieldType);
                // Null values and values that fail to parse are added as null entries; the list
                // keeps the operand order.
                value.Add(objValue);
            }

            return new SingleFilter(propertyName, fieldType, filterCondition, value);
        }

        /// <summary>
        /// Returns expression filter for Binary operator
        /// </summary>
        /// <param name="unaryOperatorType">Unary operator type</param>
        /// <param name="binaryOperator">Binary operator</param>
        /// <param name="leftOperator">Left operator</param>
        /// <param name="coloredFields">Colored fields</param>
        /// <param name="fields">Grid fields</param>
        /// <returns>Expression filter</returns>
        private static SingleFilter BinaryFilter(UnaryOperatorType? unaryOperatorType, BinaryOperator binaryOperator, OperandProperty leftOperator, List<string> coloredFields, Dictionary<FieldType, List<string>> fields)
        {
            // in case we've sorted the column
            string propertyName = coloredFields != null && coloredFields.Contains(leftOperator.PropertyName) ? Constants.COLUMN_COLORED : leftOperator.PropertyName;

            // The unary type only matters for Equal and Like, where Not turns them into NotEqualTo
            // and NotLike.
            FilterCondition filterCondition = ParseFilterCondition(binaryOperator.OperatorType, unaryOperatorType);

            OperandValue rightOperand = binaryOperator.RightOperand as OperandValue;

            // A right side that is another column or an expression, not a constant, yields no
            // filter.
            if (rightOperand == null)
            {
                return null;
            }

            // Integer columns keep only comparison conditions and Like, so StartsWith and NotLike
            // become EqualTo. For example, [Qty] Like '%5%' on an Int32 column gives EqualTo with
            // value 5, after ParseFilters strips the percent constant.
            if (fields.ContainsKey(FieldType.Int32) && fields[FieldType.Int32].Contains(leftOperator.PropertyName) && rightOperand.Value != null
                && filterCondition != FilterCondition.Like && filterCondition != FilterCondition.EqualTo && filterCondition != FilterCondition.LessThan && filterCondition != FilterCondition.LessThanOrEqual && filterCondition != FilterCondition.MoreThan && filterCondition != FilterCondition.MoreThanOrEqual && filterCondition != FilterCondition.NotEqualTo)
            {
                filterCondition = FilterCondition.EqualTo;
            }

            object objValue;
            FieldType fieldType;
            // A right side that is not an OperandValue has already returned null above.
            objValue = ParseFilters(leftOperator, rightOperand, fields, out fieldType);

            // A null right value, or one that fails to parse for its column type, drops the
            // comparison entirely.
            if (objValue == null)
            {
                return null;
            }

            return new SingleFilter(propertyName, fieldType, filterCondition, objValue);
        }

        /// <summary>
        /// Parse the filters
        /// </summary>
        /// <param name="leftOperator">Left Operator</param>
        /// <param name="rightOperand">Right operand</param>
        /// <param name="fields">Grid fields</param>
        /// <param name="fieldType">Field type</param>
        /// <returns>Filter object</returns>
        private static object ParseFilters(OperandProperty leftOperator, OperandValue rightOperand, Dictionary<FieldType, List<string>> fields, out FieldType fieldType)
        {
            // Null returns null with type String, which BinaryFilter treats as no filter, so [Col]
            // = null produces nothing.
            if (rightOperand.Value == null)
            {
                fieldType = FieldType.String;
                return null;
            }

            object value = null;

            // Columns are looked up in the fixed order Int32, Boolean, DateTime, Decimal; a name
            // in several lists takes the first match, and a name in none is treated as a string.
            if (fields.ContainsKey(FieldType.Int32) && fields[FieldType.Int32].Contains(leftOperator.PropertyName))
            {
                fieldType = FieldType.Int32;

                try
                {
                    // The percent constant is removed so that Like patterns on integer columns
                    // reduce to their number; an OverflowException is not caught.
                    value = int.Parse(rightOperand.Value.ToString().Replace(Constants.DEVEXPRESS_PERCENT, string.Empty));
                }
                catch (FormatException)
                {
                    value = null;
                }
            }
            else if (fields.ContainsKey(FieldType.Boolean) && fields[FieldType.Boolean].Contains(leftOperator.PropertyName))
            {
                fieldType = FieldType.Boolean;

                try
                {
                    // bool.Parse accepts True or False in any letter case, with surrounding
                    // spaces; any other text gives null.
                    value = bool.Parse(rightOperand.Value.ToString());
                }
                catch (FormatException)
                {
                    value = null;
                }
            }
            else if (fields.ContainsKey(FieldType.DateTime) && fields[FieldType.DateTime].Contains(leftOperator.PropertyName))
            {
                fieldType = FieldType.DateTime;
                try
                {
                    // DateTime.Parse and decimal.Parse use the current culture, so the value's
                    // text form must match it.
                    value = DateTime.Parse(rightOperand.Value.ToString());
                }
                catch (FormatException)
                {
                    value = null;
                }
            }
            else if (fields.ContainsKey(FieldType.Decimal) && fields[FieldType.Decimal].Contains(leftOperator.PropertyName))
            {
                fieldType = FieldType.Decimal;

                try
                {
                    value = decimal.Parse(rightOperand.Value.ToString());
                }
                catch (FormatException)
                {
                    value = null;
                }
            }
            else
            {
                fieldType = FieldType.String;
                // Never null here, since a null value has already returned; only the surrounding
                // spaces are removed.
                value = rightOperand.Value.ToString().Trim();
            }

            return value;
        }

        /// <summary>
        /// Parse binary operator type
        /// </summary>
        /// <param name="binaryOperatorType">Binary operator type</param>
        /// <param name="unaryOperatorType">Unary operator type</param>
        /// <returns>Filter condition</returns>
        private static FilterCondition ParseFilterCondition(BinaryOperatorType binaryOperatorType, UnaryOperatorType? unaryOperatorType)
        {
            // Like maps to StartsWith, not to Like, and any type not listed, such as a bitwise or
            // arithmetic operator, falls back to EqualTo.
            switch (binaryOperatorType)
            {
                case BinaryOperatorType.Equal:
                    if (unaryOperatorType != null && unaryOperatorType.Value == UnaryOperatorType.Not)
                    {
                        return FilterCondition.NotEqualTo;
                    }
                    else
                    {
                        return FilterCondition.EqualTo;
                    }

                case BinaryOperatorType.Greater:
                    return FilterCondition.MoreThan;

                case BinaryOperatorType.GreaterOrEqual:
                    return FilterCondition.MoreThanOrEqual;

                case BinaryOperatorType.Like:
                    if (unaryOperatorType != null && unaryOperatorType.Value == UnaryOperatorType.Not)
                    {
                        return FilterCondition.NotLike;
                    }
                    else
                    {
                        return FilterCondition.StartsWith;
                    }

                case BinaryOperatorType.Less:
                    return FilterCondition.LessThan;

                case BinaryOperatorType.LessOrEqual:
                    return FilterCondition.LessThanOrEqual;

                case BinaryOperatorType.NotEqual:
                    return FilterCondition.NotEqualTo;

                default:
                    return FilterCondition.EqualTo;
            }
        }

        /// <summary>
        /// Parse function operator type
        /// </summary>
        /// <param name="functionOperatorType">Function operator type</param>
        /// <returns>Filter condition</returns>
        private static FilterCondition GetFilterCondition(FunctionOperatorType functionOperatorType)
        {
            // EndsWith and any other function type not listed fall back to EqualTo.
            switch (functionOperatorType)
            {
                case FunctionOperatorType.StartsWith:
                    return FilterCondition.StartsWith;

                case FunctionOperatorType.Contains:
                    return FilterCondition.Like;

                default:
                    return FilterCondition.EqualTo;
            }
        }

        #endregion
    }
}
