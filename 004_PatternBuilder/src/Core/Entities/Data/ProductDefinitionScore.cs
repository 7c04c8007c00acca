/*
 * Records one attempt to apply a StandardizationRule: the regular expression text, the start and
 * length of the span it covers, and the IsMatch, IsCross and Priority values set by the caller.
 * Order and IsExclude read straight from the rule, and RuleType turns the rule's flags into a
 * RuleTypes constant.
 */
namespace PatternBuilder.Core.Entities.Data
{
	public class ProductDefinitionScore
	{
        #region members
		private StandardizationRule rule;
		private string regexp;
		private int startPos;
		private int length;
		private bool isMatch;
        private bool isCross;
        private int priority;
        #endregion

        #region constructors
        public ProductDefinitionScore(){}
        #endregion

        #region properties
        public StandardizationRule Rule
		{
			get { return rule; }
			set
			{
				rule = value;
			}
		}

		public string Regexp
		{
			get { return regexp; }
			set
			{
				regexp = value;
			}
		}

		public int StartPos
		{
			get { return startPos; }
			set
			{
				startPos = value;
			}
		}

		public int Length
		{
			get { return length; }
			set
			{
				length = value;
			}
		}
		        
		public int FinishPos
		{
			// Derived from the two stored values: StartPos 4 and Length 3 give 7.
			get { return StartPos + Length; }            
		}

        public bool IsExclude
        {
            // Reads Rule without a null check, so Rule must be set before this is read.
            get { return Rule.IsExclude; }
        }

        public string RuleType
        {
            get 
            {
                // With no Rule, the result is string.Empty instead of an exception.
                if (Rule != null)
                {
                    // Required takes precedence, so a rule that is both required and excluded
                    // reports MustMatch.
                    if (Rule.IsRequired)
                        return RuleTypes.MustMatch;
                    else
                        return Rule.IsExclude ? RuleTypes.MatchOnlyIfNotExcluded : RuleTypes.MatchOnlyIfIncluded;
                }
                return string.Empty;
            }
        }        

		public bool IsMatch
		{
			get { return isMatch; }
			set
			{
				isMatch = value;
			}
		}

        public bool IsCross
        {
            get { return isCross; }
            set { isCross = value; }
        }

        public int Order
        {
            // Like IsExclude, this needs Rule to be set first.
            get { return Rule.Order; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        #endregion
    }
} 
