/*
 * Wraps a CategoryInfo and exposes its id, name, path, weight and counters as read-only properties
 * that read the wrapped instance on every call. Later changes to that CategoryInfo therefore show
 * up here. The class also keeps its own settable scoring state, which starts at defaults and is
 * filled in by callers.
 */
using System;

namespace PatternBuilder.Core.Entities.Data
{ 
	public class CategoryScore
	{
        public CategoryScore()
        {
            // Builds a placeholder CategoryInfo with an empty path and name, so the pass-through
            // properties return values instead of throwing.
            this.category = new CategoryInfo { CategoryPath = "", DefinitionName = "" };
            this.ScorePercents = 0;
        }

        public CategoryScore(CategoryInfo category)
        {
            // Stores the given instance as is; a null argument makes every pass-through property
            // throw when it is read.
            this.category = category;
            this.ScorePercents = 0;
        }

	    public Guid DefinitionId
	    {
	        get { return category.DefinitionId; }
	    }

	    public string DefinitionName
	    {
	        get { return category.DefinitionName; }
	    }

	    public string CategoryPath
	    {
	        get { return category.CategoryPath; }
        }

	    public short TotalCategoryWeight
	    {
	        get { return category.TotalCategoryWeight; }
        }

	    public short TotalAttributesCount
	    {
	        get { return category.TotalAttributesCount; }
        }

	    public short RequiredAttributesCount
	    {
	        get { return category.RequiredAttributesCount; }
        }

	    public short PrimaryAttributesCount
	    {
	        get { return category.PrimaryAttributesCount; }
        }

	    /// <summary>
	    /// Readonly, so the wrapped category cannot be replaced after construction.
	    /// </summary>
	    private readonly CategoryInfo category;
		/// <summary>
		/// The score's own weight, kept apart from the category's TotalCategoryWeight.
		/// </summary>
		private short weight;
		private short scorePercents;
		private short matchedAttributesCount;
		private bool isBest;
		private bool isPreffered;
        private double marketInsightScore;

		public short Weight
		{
			get { return weight; }
			set
			{
				weight = value;
			}
		}

		public short ScorePercents
		{
			get { return scorePercents; }
			set
			{
				scorePercents = value;
			}
		}

		public short MatchedAttributesCount
		{
			get { return matchedAttributesCount; }
			set
			{
				matchedAttributesCount = value;
			}
		}

		public bool IsBest
		{
			get { return isBest; }
			set
			{
				isBest = value;
			}
		}

		public bool IsPreffered
		{
			get { return isPreffered; }
			set
			{
				isPreffered = value;
			}
		}

	    public double MarketInsightScore
	    {
            get { return marketInsightScore; }
	        set { marketInsightScore = value; }
	    }
    }
} 
