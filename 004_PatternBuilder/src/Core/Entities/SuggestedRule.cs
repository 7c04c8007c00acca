/*
 * Models a suggested rule that can be linked into a parent/child graph and associated with
 * candidate standards. AddChild wires both directions of a link. State is computed on each read
 * from IsAccepted, the children's states and whether standards are attached, so it changes as
 * those do. HasAssociatedParents reads the parents' computed states. Assign copies settings but
 * not acceptance or links; Clone copies everything and gives the copy its own Standards list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PatternBuilder.Core.Collections;

namespace PatternBuilder.Core.Entities
{
    public class SuggestedRule : ICloneable
    {
        #region Fields
        /// <summary>
        /// Filled only through AddChild, which also records this rule among the child's parents.
        /// </summary>
        private readonly RulesCollection _children;
        private readonly RulesCollection _parents;

        private string _attributeText;
        private bool _isAccepted;
        private bool _isCustom;

        private List<Standard> _standards;

        private RuleMatchType _matchType;
        private RuleType _suggestionType;
        #endregion

        public SuggestedRule()
        {
            _children = new RulesCollection();
            _parents = new RulesCollection();
        }

        #region Public properties

        public string AttributeText
        {
            get { return _attributeText; }

            set { _attributeText = value; }
        }

        public bool IsAccepted
        {
            get { return _isAccepted; }

            set { _isAccepted = value; }
        }

        public bool IsCustom
        {
            get { return _isCustom; }
            set { _isCustom = value; }
        }

        /// <summary>
        /// Picks the first standard with the highest Count; for counts 2, 5, 5 it returns the first
        /// of the two with 5. Returns null when the list is null or empty.
        /// </summary>
        public Standard Standard
        {
            get
            {
                if (Standards == null || Standards.Count == 0)
                {
                    return null;
                }
                int maxCount = Standards.Max(x => x.Count);
                return Standards.Find(x => x.Count == maxCount);
            }
        }

        public List<Standard> Standards
        {
            get
            {
                return _standards;
            }
            set
            {
                _standards = value;
            }
        }

        /// <summary>
        /// The checks run in order: acceptance wins; then a non-empty child set that is entirely
        /// Accepted or NotActual makes this rule NotActual; then attached standards give
        /// Associated. The child check recurses through descendants on every read.
        /// </summary>
        public RuleState State
        {
            get
            {
                RuleState state = RuleState.NotAssociated;

                if (IsAccepted)
                {
                    return RuleState.Accepted;
                }

                if (_children.Count > 0)
                {
                    if (_children.All(x => x.State == RuleState.Accepted || x.State == RuleState.NotActual))
                    {
                        return RuleState.NotActual;
                    }
                }

                if (Standards != null && Standards.Count > 0)
                {
                    return RuleState.Associated;
                }

                return state;
            }
        }

        public RuleMatchType MatchType
        {
            get { return _matchType; }
            set { _matchType = value; }
        }

        public RuleType Type
        {
            get { return _suggestionType; }
            set { _suggestionType = value; }
        }

        public bool HasAssociatedParents
        {
            // Tests the Associated bits with a mask rather than an equality comparison.
            get { return _parents.Any(x => (x.State & RuleState.Associated) == RuleState.Associated); }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Ignores null and already-present children, so a repeated call does not add a second
        /// parent entry.
        /// </summary>
        public void AddChild(SuggestedRule rule)
        {
            if (rule == null || _children.Contains(rule))
            {
                return;
            }

            _children.Add(rule);
            rule.AddParent(this);
        }

        /// <summary>
        /// Standards is assigned by reference, so both rules then share one list; IsAccepted and
        /// the child and parent links are left as they were.
        /// </summary>
        public void Assign(SuggestedRule newRule)
        {
            AttributeText = newRule.AttributeText;
            IsCustom = newRule.IsCustom;
            Standards = newRule.Standards;
            MatchType = newRule.MatchType;
            Type = newRule.Type;
            MatchType = newRule.MatchType;
        }

        #endregion


        #region Private methods

        private void AddParent(SuggestedRule rule)
        {
            _parents.Add(rule);
        }
        #endregion

        /// <summary>
        /// Expects Standards to be non-null, because the loop enumerates it. The new list holds the
        /// same Standard objects, and other fields are copied as they stand.
        /// </summary>
        public object Clone()
        {
            SuggestedRule result = (SuggestedRule)this.MemberwiseClone();

            result.Standards = new List<Standard>();
            foreach (Standard standard in this.Standards)
            {
                result.Standards.Add(standard);
            }

            return result;

        }
    }
}
