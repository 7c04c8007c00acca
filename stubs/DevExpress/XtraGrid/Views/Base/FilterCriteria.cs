// Stand-in for the DevExpress WinForms suite (not served by any registry): a view's filter as text
// and the test of a row against it. The text form names a column in brackets and a text in single
// quotes ('' for a quote): [Name] = 'x', StartsWith([Name], 'x'), [Id] In (1, 2), Not (...),
// joined by And / Or with parentheses. A text is compared without regard to case; the date
// tests (IsThisWeek, ...) are not made here, a row passes them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Data.Filtering;

namespace DevExpress.XtraGrid.Views.Base
{
    internal static class FilterCriteria
    {
        private static readonly Dictionary<BinaryOperatorType, string> BinaryTexts = new Dictionary<BinaryOperatorType, string>
        {
            { BinaryOperatorType.Equal, "=" }, { BinaryOperatorType.NotEqual, "<>" }, { BinaryOperatorType.Greater, ">" },
            { BinaryOperatorType.Less, "<" }, { BinaryOperatorType.LessOrEqual, "<=" }, { BinaryOperatorType.GreaterOrEqual, ">=" },
            { BinaryOperatorType.Like, "Like" }
        };

        /// <summary>The fields a filter tests.</summary>
        public static IEnumerable<string> Fields(CriteriaOperator criteria)
        {
            switch (criteria)
            {
                case OperandProperty property:
                    return new[] { property.PropertyName };
                case BinaryOperator binary:
                    return Fields(binary.LeftOperand).Concat(Fields(binary.RightOperand));
                case UnaryOperator unary:
                    return Fields(unary.Operand);
                case GroupOperator group:
                    return group.Operands.SelectMany(Fields);
                case FunctionOperator function:
                    return function.Operands.SelectMany(Fields);
                case InOperator inOperator:
                    return Fields(inOperator.LeftOperand);
                default:
                    return Enumerable.Empty<string>();
            }
        }

        public static string ToText(CriteriaOperator criteria)
        {
            switch (criteria)
            {
                case null:
                    return "";
                case OperandProperty property:
                    return "[" + property.PropertyName.Replace("]", "]]") + "]";
                case OperandValue value:
                    return ValueText(value.Value);
                case BinaryOperator binary:
                    return ToText(binary.LeftOperand) + " " + BinaryTexts[binary.OperatorType] + " " + ToText(binary.RightOperand);
                case UnaryOperator unary:
                    return "Not (" + ToText(unary.Operand) + ")";
                case GroupOperator group:
                    return string.Join(" " + group.OperatorType + " ", group.Operands.Select(o => "(" + ToText(o) + ")"));
                case FunctionOperator function:
                    return function.OperatorType + "(" + string.Join(", ", function.Operands.Select(ToText)) + ")";
                case InOperator inOperator:
                    return ToText(inOperator.LeftOperand) + " In (" + string.Join(", ", inOperator.Operands.Select(ToText)) + ")";
                default:
                    return "";
            }
        }

        private static string ValueText(object value)
        {
            switch (value)
            {
                case null:
                    return "Null";
                case string text:
                    return "'" + text.Replace("'", "''") + "'";
                case bool flag:
                    return flag ? "True" : "False";
                case DateTime date:
                    return "#" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                case IFormattable number:
                    return number.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            }
        }

        /// <summary>The filter a text gives; null for an empty text.</summary>
        public static CriteriaOperator Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            var parser = new Parser(text);
            var criteria = parser.ParseOr();
            parser.ExpectEnd();
            return criteria;
        }

        /// <summary>True when a row, whose fields are read by name, passes the filter.</summary>
        public static bool Fits(CriteriaOperator criteria, Func<string, object> field)
        {
            switch (criteria)
            {
                case null:
                    return true;
                case GroupOperator group:
                    return group.OperatorType == GroupOperatorType.And
                        ? group.Operands.All(o => Fits(o, field))
                        : group.Operands.Count == 0 || group.Operands.Any(o => Fits(o, field));
                case UnaryOperator unary:
                    return !Fits(unary.Operand, field);
                case BinaryOperator binary:
                    return Compare(Value(binary.LeftOperand, field), Value(binary.RightOperand, field), binary.OperatorType);
                case InOperator inOperator:
                    var left = Value(inOperator.LeftOperand, field);
                    return inOperator.Operands.Any(o => Compare(left, Value(o, field), BinaryOperatorType.Equal));
                case FunctionOperator function:
                    return FitsFunction(function, field);
                default:
                    return true;
            }
        }

        private static object Value(CriteriaOperator operand, Func<string, object> field)
        {
            switch (operand)
            {
                case OperandProperty property:
                    var value = field(property.PropertyName);
                    return value is DBNull ? null : value;
                case OperandValue constant:
                    return constant.Value;
                default:
                    return null;
            }
        }

        private static string Text(object value) => Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";

        private static bool Compare(object left, object right, BinaryOperatorType type)
        {
            if (type == BinaryOperatorType.Like)
            {
                var pattern = "^" + Regex.Escape(Text(right)).Replace("%", ".*").Replace("_", ".") + "$";
                return left != null && Regex.IsMatch(Text(left), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            if (left == null || right == null)
                return type == BinaryOperatorType.Equal ? left == right : type == BinaryOperatorType.NotEqual && left != right;
            int order;
            if (left is string || right is string)
                order = string.Compare(Text(left), Text(right), StringComparison.CurrentCultureIgnoreCase);
            else
            {
                try
                {
                    order = Comparer<object>.Default.Compare(left, Convert.ChangeType(right, left.GetType(), CultureInfo.InvariantCulture));
                }
                catch (Exception)
                {
                    order = string.Compare(Text(left), Text(right), StringComparison.CurrentCultureIgnoreCase);
                }
            }
            switch (type)
            {
                case BinaryOperatorType.Equal: return order == 0;
                case BinaryOperatorType.NotEqual: return order != 0;
                case BinaryOperatorType.Greater: return order > 0;
                case BinaryOperatorType.Less: return order < 0;
                case BinaryOperatorType.LessOrEqual: return order <= 0;
                default: return order >= 0;
            }
        }

        private static bool FitsFunction(FunctionOperator function, Func<string, object> field)
        {
            var values = function.Operands.Select(o => Value(o, field)).ToList();
            var subject = values.Count > 0 ? values[0] : null;
            switch (function.OperatorType)
            {
                case FunctionOperatorType.StartsWith:
                    return subject != null && values.Count > 1 && Text(subject).StartsWith(Text(values[1]), StringComparison.CurrentCultureIgnoreCase);
                case FunctionOperatorType.Contains:
                    return subject != null && values.Count > 1 && Text(subject).IndexOf(Text(values[1]), StringComparison.CurrentCultureIgnoreCase) >= 0;
                default:
                    // The date tests are left to the program's own queries; here a row passes them.
                    return true;
            }
        }

        /// <summary>Reads the text form, one token at a time.</summary>
        private class Parser
        {
            private static readonly Regex Token = new Regex(
                @"\s*(?:(?<field>\[(?:[^\]]|\]\])*\])|(?<text>'(?:[^']|'')*')|(?<date>#[^#]*#)|(?<number>-?\d+(?:\.\d+)?)|(?<op><>|<=|>=|[=<>(),])|(?<word>[A-Za-z_]\w*))");

            private readonly List<KeyValuePair<string, string>> _tokens = new List<KeyValuePair<string, string>>();
            private int _position;

            public Parser(string text)
            {
                var at = 0;
                while (at < text.Length)
                {
                    if (string.IsNullOrWhiteSpace(text.Substring(at)))
                        break;
                    var match = Token.Match(text, at);
                    if (!match.Success || match.Index != at)
                        throw new FormatException("The filter cannot be read at: " + text.Substring(at));
                    var kind = new[] { "field", "text", "date", "number", "op", "word" }.First(k => match.Groups[k].Success);
                    _tokens.Add(new KeyValuePair<string, string>(kind, match.Groups[kind].Value));
                    at += match.Length;
                }
            }

            private KeyValuePair<string, string> Peek => _position < _tokens.Count ? _tokens[_position] : new KeyValuePair<string, string>("end", "");

            private bool IsWord(string word) => Peek.Key == "word" && string.Equals(Peek.Value, word, StringComparison.OrdinalIgnoreCase);

            private bool IsOp(string op) => Peek.Key == "op" && Peek.Value == op;

            private KeyValuePair<string, string> Next() => _tokens[_position++];

            private void Expect(string op)
            {
                if (!IsOp(op))
                    throw new FormatException("The filter lacks '" + op + "'.");
                _position++;
            }

            public void ExpectEnd()
            {
                if (_position < _tokens.Count)
                    throw new FormatException("The filter has more than it can read: " + Peek.Value);
            }

            public CriteriaOperator ParseOr() => ParseGroup(GroupOperatorType.Or, ParseAnd);

            private CriteriaOperator ParseAnd() => ParseGroup(GroupOperatorType.And, ParseUnary);

            private CriteriaOperator ParseGroup(GroupOperatorType type, Func<CriteriaOperator> part)
            {
                var operands = new List<CriteriaOperator> { part() };
                while (IsWord(type.ToString()))
                {
                    _position++;
                    operands.Add(part());
                }
                return operands.Count == 1 ? operands[0] : new GroupOperator(type, operands);
            }

            private CriteriaOperator ParseUnary()
            {
                if (IsWord("Not"))
                {
                    _position++;
                    return new UnaryOperator(UnaryOperatorType.Not, ParseUnary());
                }
                if (IsOp("("))
                {
                    _position++;
                    var inner = ParseOr();
                    Expect(")");
                    return inner;
                }
                if (Peek.Key == "word" && Enum.TryParse(Peek.Value, true, out FunctionOperatorType function))
                {
                    _position++;
                    Expect("(");
                    var operands = new List<CriteriaOperator> { ParseOperand() };
                    while (IsOp(","))
                    {
                        _position++;
                        operands.Add(ParseOperand());
                    }
                    Expect(")");
                    return new FunctionOperator(function, operands);
                }
                var left = ParseOperand();
                if (IsWord("In"))
                {
                    _position++;
                    Expect("(");
                    var values = new List<CriteriaOperator> { ParseOperand() };
                    while (IsOp(","))
                    {
                        _position++;
                        values.Add(ParseOperand());
                    }
                    Expect(")");
                    return new InOperator(left, values);
                }
                var op = Peek.Key == "op" || IsWord("Like") ? Next().Value : null;
                var type = BinaryTexts.FirstOrDefault(p => string.Equals(p.Value, op, StringComparison.OrdinalIgnoreCase));
                if (op == null || type.Value == null)
                    throw new FormatException("The filter lacks a comparison after " + ToText(left) + ".");
                return new BinaryOperator(left, ParseOperand(), type.Key);
            }

            private CriteriaOperator ParseOperand()
            {
                var token = Next();
                switch (token.Key)
                {
                    case "field":
                        return new OperandProperty(token.Value.Substring(1, token.Value.Length - 2).Replace("]]", "]"));
                    case "text":
                        return new OperandValue(token.Value.Substring(1, token.Value.Length - 2).Replace("''", "'"));
                    case "date":
                        return new OperandValue(DateTime.Parse(token.Value.Trim('#'), CultureInfo.InvariantCulture));
                    case "number":
                        return new OperandValue(token.Value.Contains(".")
                            ? (object)decimal.Parse(token.Value, CultureInfo.InvariantCulture)
                            : long.Parse(token.Value, CultureInfo.InvariantCulture));
                    case "word" when string.Equals(token.Value, "True", StringComparison.OrdinalIgnoreCase):
                        return new OperandValue(true);
                    case "word" when string.Equals(token.Value, "False", StringComparison.OrdinalIgnoreCase):
                        return new OperandValue(false);
                    case "word" when string.Equals(token.Value, "Null", StringComparison.OrdinalIgnoreCase):
                        return new OperandValue(null);
                    default:
                        throw new FormatException("The filter has '" + token.Value + "' where a value belongs.");
                }
            }
        }
    }
}
