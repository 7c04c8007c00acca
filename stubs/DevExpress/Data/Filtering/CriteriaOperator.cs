// Stand-in for the DevExpress WinForms suite (not served by any registry): a view's filter as a
// tree of operators: a column (OperandProperty) compared with values (OperandValue), joined by
// groups, negated, or tested by a function.
using System.Collections.Generic;

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }

    public enum UnaryOperatorType { Not }

    public enum GroupOperatorType { And, Or }

    /// <summary>The tests a function operator makes on its operands: text tests, and date tests against today's calendar.</summary>
    public enum FunctionOperatorType
    {
        Contains,
        StartsWith,
        IsOutlookIntervalBeyondThisYear,
        IsOutlookIntervalLaterThisYear,
        IsOutlookIntervalLaterThisMonth,
        IsOutlookIntervalNextWeek,
        IsOutlookIntervalLaterThisWeek,
        IsOutlookIntervalTomorrow,
        IsOutlookIntervalToday,
        IsOutlookIntervalYesterday,
        IsOutlookIntervalEarlierThisWeek,
        IsOutlookIntervalLastWeek,
        IsOutlookIntervalEarlierThisMonth,
        IsOutlookIntervalEarlierThisYear,
        IsOutlookIntervalPriorThisYear,
        IsThisWeek,
        IsThisMonth,
        IsThisYear
    }

    /// <summary>A node of a filter.</summary>
    public abstract class CriteriaOperator
    {
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
    }

    /// <summary>A column, by its field name.</summary>
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }

    /// <summary>A constant value.</summary>
    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    /// <summary>Two operands compared.</summary>
    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public CriteriaOperator LeftOperand { get; }
        public CriteriaOperator RightOperand { get; }
        public BinaryOperatorType OperatorType { get; }
    }

    /// <summary>An operand negated.</summary>
    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand)
        {
            OperatorType = operatorType;
            Operand = operand;
        }

        public UnaryOperatorType OperatorType { get; }
        public CriteriaOperator Operand { get; }
    }

    /// <summary>Operands that must all (And) or any (Or) hold.</summary>
    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            Operands.AddRange(operands);
        }

        public GroupOperatorType OperatorType { get; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
    }

    /// <summary>A test of a column (the first operand) against the other operands.</summary>
    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            Operands.AddRange(operands);
        }

        public FunctionOperatorType OperatorType { get; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
    }

    /// <summary>An operand equal to one of a list of values.</summary>
    public class InOperator : CriteriaOperator
    {
        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = leftOperand;
            Operands.AddRange(operands);
        }

        public CriteriaOperator LeftOperand { get; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
    }
}
