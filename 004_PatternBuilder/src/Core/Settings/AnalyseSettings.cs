/*
 * Keeps the analysis options as a set of booleans plus one integer score threshold. Each is
 * exposed through a property that reads or writes its field directly, with no validation, locking
 * or change notification. A single shared instance is reached through Current, so a change made
 * there is seen by every other reader of Current. Instances made with the public constructor are
 * separate objects and never affect Current.
 */
namespace PatternBuilder.Core.Settings
{
    public partial class AnalyseSettings
    {
        /// <summary>
        /// Every field starts at its type default, false for the flags and 0 for
        /// minimumHarmonizationScore, because the constructor assigns nothing.
        /// </summary>
        private bool highlightMatchedText;
        private bool proposeSuggestions;
        private bool useOrderedMatching;
        private bool easyCategorization;
        private bool usePatterns;
        private bool multiplyAttributeScore;
        private bool skipScoringForEmptyProperty;
        private bool quickDragDrop;
        private bool dragDropToOccupedAttributes;
        private bool scoringBasedOnAttributeCount;
        private bool scoringBasedOnWordCount;
        private bool usePrefferedDefinition;
        private bool useRangeCheckingForAttribute;
        private bool enableApproveMode;
        private int minimumHarmonizationScore;
        private bool showOnlyCategoryWithRequiredAttributes;
        private bool enableFuzzySearch;
        private bool saveMatchedCategories;
        private bool showAllMatchedCategory;
        private bool showattributeScore;
        private bool showPicture;
        private bool skipScoringForZeroWeight;

        /// <summary>
        /// Leaves all flags false and the threshold at 0; callers that want other values must set
        /// the properties afterwards.
        /// </summary>
        public AnalyseSettings()
        {
        }

        /// <summary>
        /// Created once when the type is first initialized. The field is readonly, so the instance
        /// is never replaced, but its options stay writable.
        /// </summary>
        private static readonly AnalyseSettings settings = new AnalyseSettings();

        /// <summary>
        /// Returns the same instance on every call, never a copy, so settings written through it
        /// persist for the life of the process.
        /// </summary>
        public static AnalyseSettings Current
        {
            get { return settings; }
        }

        /// <summary>
        /// Like every flag below, the setter only stores the value. Writing the value it already
        /// holds changes nothing and raises nothing.
        /// </summary>
        public bool HighlightMatchedText
        {
            get
            {
                return this.highlightMatchedText;
            }
            set
            {
                this.highlightMatchedText = value;
            }
        }

        public bool ProposeSuggestions
        {
            get
            {
                return this.proposeSuggestions;
            }
            set
            {
                this.proposeSuggestions = value;
            }
        }

        public bool UseOrderedMatching
        {
            get
            {
                return this.useOrderedMatching;
            }
            set
            {
                this.useOrderedMatching = value;
            }
        }

        public bool EasyCategorization
        {
            get
            {
                return this.easyCategorization;
            }
            set
            {
                this.easyCategorization = value;
            }
        }

        public bool UsePatterns
        {
            get
            {
                return this.usePatterns;
            }
            set
            {
                this.usePatterns = value;
            }
        }

        public bool MultiplyAttributeScore
        {
            get
            {
                return this.multiplyAttributeScore;
            }
            set
            {
                this.multiplyAttributeScore = value;
            }
        }

        public bool SkipScoringForEmptyProperty
        {
            get
            {
                return this.skipScoringForEmptyProperty;
            }
            set
            {
                this.skipScoringForEmptyProperty = value;
            }
        }

        public bool QuickDragDrop
        {
            get
            {
                return this.quickDragDrop;
            }
            set
            {
                this.quickDragDrop = value;
            }
        }

        /// <summary>
        /// Only the flag is stored. Nothing in this class checks it against QuickDragDrop or any
        /// other option, so any combination of flags is accepted.
        /// </summary>
        public bool DragDropToOccupedAttributes
        {
            get
            {
                return this.dragDropToOccupedAttributes;
            }
            set
            {
                this.dragDropToOccupedAttributes = value;
            }
        }

        public bool ScoringBasedOnAttributeCount
        {
            get
            {
                return this.scoringBasedOnAttributeCount;
            }
            set
            {
                this.scoringBasedOnAttributeCount = value;
            }
        }

        public bool ScoringBasedOnWordCount
        {
            get
            {
                return this.scoringBasedOnWordCount;
            }
            set
            {
                this.scoringBasedOnWordCount = value;
            }
        }

        public bool UsePrefferedDefinition
        {
            get
            {
                return this.usePrefferedDefinition;
            }
            set
            {
                this.usePrefferedDefinition = value;
            }
        }

        public bool UseRangeCheckingForAttribute
        {
            get
            {
                return this.useRangeCheckingForAttribute;
            }
            set
            {
                this.useRangeCheckingForAttribute = value;
            }
        }

        /// <summary>
        /// Read-only: returns WORD_SEPARATORS as is and has no setter, so unlike the other options
        /// it cannot be changed at run time.
        /// </summary>
        public string WordsSeparators
        {
            get { return WORD_SEPARATORS; }
        }

        public bool EnableApproveMode
        {
            get
            {
                return this.enableApproveMode;
            }
            set
            {
                this.enableApproveMode = value;
            }
        }

        /// <summary>
        /// Accepts any int, including 0 and negative values, with no clamping; a fresh instance
        /// holds 0.
        /// </summary>
        public int MinimumHarmonizationScore
        {
            get
            {
                return this.minimumHarmonizationScore;
            }
            set
            {
                this.minimumHarmonizationScore = value;
            }
        }

        public bool ShowOnlyCategoryWithRequiredAttributes
        {
            get
            {
                return this.showOnlyCategoryWithRequiredAttributes;
            }
            set
            {
                this.showOnlyCategoryWithRequiredAttributes = value;
            }
        }

        public bool EnableFuzzySearch
        {
            get
            {
                return this.enableFuzzySearch;
            }
            set
            {
                this.enableFuzzySearch = value;
            }
        }

        public bool SaveMatchedCategories
        {
            get
            {
                return this.saveMatchedCategories;
            }
            set
            {
                this.saveMatchedCategories = value;
            }
        }

        public bool ShowAllMatchedCategory
        {
            get
            {
                return this.showAllMatchedCategory;
            }
            set
            {
                this.showAllMatchedCategory = value;
            }
        }

        /// <summary>
        /// Backed by showattributeScore, whose lower-case spelling differs from the property name,
        /// which matters when searching for uses of the field.
        /// </summary>
        public bool ShowAttributeScore
        {
            get
            {
                return this.showattributeScore;
            }
            set
            {
                this.showattributeScore = value;
            }
        }

        public bool ShowPicture
        {
            get
            {
                return this.showPicture;
            }
            set
            {
                this.showPicture = value;
            }
        }

        /// <summary>
        /// Same direct read and write as the other flags; a fresh instance returns false.
        /// </summary>
        public bool SkipScoringForZeroWeight
        {
            get { return skipScoringForZeroWeight; }
            set { skipScoringForZeroWeight = value; }
        }
    }
}
