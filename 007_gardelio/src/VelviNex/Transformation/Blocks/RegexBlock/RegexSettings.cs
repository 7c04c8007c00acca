using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace VelviNex.Transformation.Blocks.RegexBlock
{
    /// <summary>
    /// The regular expression of a column and what is made of a value it matches: the formatted
    /// output (FormatExpression, in which "$n" stands for group n; the whole match when it is
    /// empty), written into the column itself or, when FormattedFieldName is set, into a column of
    /// that name; with UseAdvancedFunctionality the groups chosen in RegexpGroupItems become
    /// columns too. A value it does not match gives empty outputs. An expression that does not
    /// parse leaves the values as they are and is told in ErrorMessage.
    /// </summary>
    public class RegexSettings
    {
        private readonly List<RegexpGroupItem> _groupItems = new List<RegexpGroupItem>();
        private string _expression = string.Empty;
        private Regex _regex;

        public RegexSettings()
        {
            FormatExpression = string.Empty;
            FormattedFieldName = string.Empty;
            FieldName = string.Empty;
            RebuildGroupItems();
        }

        /// <summary>The column the expression belongs to; group columns are named after it.</summary>
        public string FieldName { get; set; }

        /// <summary>The regular expression; setting it rebuilds the group items, keeping the choices made for groups of the same name.</summary>
        public string Expression
        {
            get { return _expression; }
            set
            {
                var expression = value ?? string.Empty;
                if (expression == _expression)
                {
                    return;
                }

                _expression = expression;
                RebuildGroupItems();
            }
        }

        public string FormatExpression { get; set; }

        /// <summary>The column the formatted output goes to; empty for the column itself.</summary>
        public string FormattedFieldName { get; set; }

        /// <summary>Whether the chosen groups are columns of their own as well.</summary>
        public bool UseAdvancedFunctionality { get; set; }

        /// <summary>Whether there is an expression to apply.</summary>
        public bool IsUsed
        {
            get { return !string.IsNullOrEmpty(_expression); }
        }

        /// <summary>The parsed expression; null when there is none or it does not parse.</summary>
        public Regex RegEx
        {
            get { return _regex; }
        }

        /// <summary>Why the expression does not parse; empty when it does.</summary>
        public string ErrorMessage { get; private set; }

        /// <summary>The groups of the expression in the order of their numbers, then the formatted output.</summary>
        public IList<RegexpGroupItem> RegexpGroupItems
        {
            get { return _groupItems; }
        }

        /// <summary>The column of the formatted output: FormattedFieldName, or the field itself.</summary>
        public string GetFormattedColumnName()
        {
            return string.IsNullOrEmpty(FormattedFieldName) ? FieldName : FormattedFieldName;
        }

        public RegexSettings Clone()
        {
            var copy = new RegexSettings
            {
                FieldName = FieldName,
                Expression = Expression,
                FormatExpression = FormatExpression,
                FormattedFieldName = FormattedFieldName,
                UseAdvancedFunctionality = UseAdvancedFunctionality
            };
            for (int i = 0; i < _groupItems.Count && i < copy._groupItems.Count; i++)
            {
                copy._groupItems[i].Include = _groupItems[i].Include;
                copy._groupItems[i].Order = _groupItems[i].Order;
            }

            return copy;
        }

        /// <summary>
        /// The formatted output of a match: the format with each "$n" (all the digits after the
        /// "$") replaced by group n's value; a "$" with no group adds nothing. The whole match when
        /// there is no format.
        /// </summary>
        public string Format(Match match)
        {
            if (string.IsNullOrEmpty(FormatExpression))
            {
                return match.Value;
            }

            var result = new StringBuilder();
            var i = 0;
            while (i < FormatExpression.Length)
            {
                if (FormatExpression[i] != '$')
                {
                    result.Append(FormatExpression[i]);
                    i++;
                    continue;
                }

                var end = i + 1;
                while (end < FormatExpression.Length && char.IsDigit(FormatExpression[end]))
                {
                    end++;
                }

                int number;
                if (int.TryParse(FormatExpression.Substring(i + 1, end - i - 1), out number)
                    && number > 0 && number < match.Groups.Count)
                {
                    result.Append(match.Groups[number].Value);
                }

                i = end;
            }

            return result.ToString();
        }

        private void RebuildGroupItems()
        {
            var previous = _groupItems.ToDictionary(g => g.IsFormattedOutput ? string.Empty : g.Name);
            _groupItems.Clear();
            _regex = null;
            ErrorMessage = string.Empty;
            var names = new string[0];
            if (_expression.Length > 0)
            {
                try
                {
                    _regex = new Regex(_expression, RegexOptions.Compiled);
                    names = _regex.GetGroupNames();
                }
                catch (ArgumentException ex)
                {
                    ErrorMessage = ex.Message;
                }
            }

            for (int i = 1; i < names.Length; i++)
            {
                AddItem(previous, names[i], "$" + _regex.GroupNumberFromName(names[i]), false);
            }

            AddItem(previous, string.Empty, string.Empty, true);
        }

        private void AddItem(Dictionary<string, RegexpGroupItem> previous, string name, string alias, bool isFormattedOutput)
        {
            var item = new RegexpGroupItem(this, isFormattedOutput ? "Formatted" : name, alias, _groupItems.Count, isFormattedOutput);
            RegexpGroupItem old;
            if (previous.TryGetValue(name, out old))
            {
                item.Include = old.Include;
                item.Order = old.Order;
            }

            _groupItems.Add(item);
        }
    }
}
