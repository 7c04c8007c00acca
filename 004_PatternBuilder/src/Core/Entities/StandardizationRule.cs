/*
 * Carries one standardization rule: the expression and output it applies, the definition and
 * property it belongs to, weights, score and threshold, and a parsed search order. The long
 * constructor fills most of these from raw values. CategoryInfo, PropertyInfo, PropertyId,
 * AttributeCount, Order, MinValue, MaxValue and ProjectId stay at their defaults until set through
 * their properties. The OutputFormat setter keeps WordName in step with OutputFormat.
 */
using System;
using PatternBuilder.Core.Entities.Data;
using PatternBuilder.Core.SearchOrder;

namespace PatternBuilder.Core.Entities
{
    public sealed class StandardizationRule
    {
        #region Fields
        /// <summary>
        /// Upper-cased copy of _outputFormat, written only by the OutputFormat setter.
        /// </summary>
        private string _wordName;
        private string _outputFormat;
        #endregion

        #region Constructors

        public StandardizationRule()
        {

        }

        /// <summary>
        /// Parameter names differ from the properties they fill: weight goes to PropertyWeight and
        /// totalWeight goes to DefinitionWeight.
        /// </summary>
        public StandardizationRule(
            string expression,
            string output,
            string outputFormat, 
            Guid definitionId, 
            string definitionName,
            RuleMatchType type, 
            bool isRequired, 
            bool? isExclude,
            short weight,
            short totalWeight,
            string propertyName,
            string conversion,
            bool onlyMatching,
            Guid inputId,
            string searchOrderInfo,
            double score,
            double treshold,
            bool isPrimary,
            bool isIgnoreEmptyValue,
            short primaryAttributesCount)
        {
            this.Expression = expression;
            this.Output = output;
            this.OutputFormat = outputFormat;
            this.DefinitionId = definitionId;
            this.DefinitionName = definitionName;
            this.Type = type;
            this.IsRequired = isRequired;
            // A null exclusion flag is treated as not excluded.
            this.IsExclude = isExclude ?? false;
            this.PropertyWeight = weight;
            this.DefinitionWeight = totalWeight;
            this.PropertyName = propertyName;
            this.Conversion = conversion;
            this.OnlyMatching = onlyMatching;
            this.InputId = inputId;
            // The search order text is parsed into RawDataParts here rather than stored as a
            // string.
            this.SearchOrder = new RawDataParts(searchOrderInfo);
            this.Score = score;
            this.Treshold = treshold;
            this.IsPrimary = isPrimary;
            this.IsIgnoreEmptyValue = isIgnoreEmptyValue;
            this.PrimaryAttributesCount = primaryAttributesCount;
        }
        #endregion

        #region Properties

        public CategoryInfo CategoryInfo { get; set; }

        public Guid DefinitionId { get; set; }

        public string DefinitionName { get; set; }

        public short DefinitionWeight { get; set; }

        public short AttributeCount { get; set; }

        public short PrimaryAttributesCount { get; set; }

        public PropertyInfo PropertyInfo { get; set; }

        public Guid PropertyId { get; set; }

        public string PropertyName { get; set; }

        public bool IsRequired { get; set; }

        public bool IsExclude { get; set; }

        public short PropertyWeight { get; set; }

        public short Order { get; set; }

        public double? MinValue { get; set; }

        public double? MaxValue { get; set; }

        public double Score { get; set; }

        public double Treshold { get; set; }

        public bool IsPrimary { get; set; }

        public bool IsIgnoreEmptyValue { get; set; }

        public string Expression { get; set; }

        public string Output { get; set; }

        public string OutputFormat
        {
            get { return _outputFormat; }
            // WordName follows every assignment, so setting null also clears WordName; ToUpper
            // uses the current culture.
            set { _outputFormat = value; _wordName = value?.ToUpper(); }
        }

        /// <summary>
        /// Read-only; to change it, assign OutputFormat.
        /// </summary>
        public string WordName { get => _wordName; }

        public string Conversion { get; set; }

        public RuleMatchType Type { get; set; }

        public bool OnlyMatching { get; set; }

        public Guid InputId { get; set; }

        public Guid? ProjectId { get; set; }

        public RawDataParts SearchOrder { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Example: definition "Bolt", format "size" and output "M8" give "Bolt | size | M8".
        /// </summary>
        public override string ToString()
        {
            return DefinitionName + " | " + OutputFormat + " | " + this.Output;
        }

        #endregion
    }
}
