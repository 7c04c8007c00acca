using System;
using System.Collections.Generic;
using System.Linq;

namespace gardelio.Matching
{
    /// <summary>
    /// A criterion of a match definition: the field it compares in each table and how the values
    /// are compared (normalisations, rules for empty values, its group and cross-column group).
    /// </summary>
    public class MatchCriteria
    {
        /// <summary>The level of a criterion that is not in a group.</summary>
        public const double DefaultLevel = 0.8;

        private readonly Dictionary<string, string> _fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The list the criterion is in; null while it is in none.</summary>
        internal MatchCriteriaList Owner { get; set; }

        /// <summary>Whether the criterion takes part in the matching.</summary>
        public bool Include { get; set; } = true;

        /// <summary>Compare ignoring letter case.</summary>
        public bool NoCase { get; set; } = true;

        /// <summary>Compare letters and digits only.</summary>
        public bool AlphanumericOnly { get; set; }

        /// <summary>Compare letters without their accents.</summary>
        public bool RemoveDiacritics { get; set; }

        /// <summary>The criterion passes when the record's own value is empty.</summary>
        public bool PermissiveFirstEmpty { get; set; }

        /// <summary>The criterion passes when both values are empty.</summary>
        public bool PermissiveBothEmpty { get; set; }

        /// <summary>
        /// The criterion passes when either value is empty, provided that at least two other
        /// criteria of the definition compare two non-empty values and pass.
        /// </summary>
        public bool Permissive5MatchingTwoFieldsNonEmpty { get; set; }

        /// <summary>The criteria group (1 to 9); -1 when the criterion is in none.</summary>
        public int GroupId { get; set; } = -1;

        /// <summary>
        /// The cross-column group (1 to 9; -1 for none): the criteria of a group that share it
        /// also compare their fields crosswise (first name against last name, ...).
        /// </summary>
        public int CrossColumnGroupId { get; set; } = -1;

        /// <summary>The crosswise comparison is used only when the straight one does not pass.</summary>
        public bool CrossColumnNonMatch { get; set; }

        /// <summary>An empty value let pass by a permissive rule scores the level instead of 100 (set on the group's first criterion).</summary>
        public bool EmptyToMinScore { get; set; }

        /// <summary>Compare the words of the values whatever their order.</summary>
        public bool WordOrderIrregularity { get; set; }

        /// <summary>
        /// The similarity (0 to 1) the criterion must reach; for a criterion in a group, the
        /// level the group's mean score must reach (set on the group's first criterion).
        /// </summary>
        public double Level { get; set; } = DefaultLevel;

        /// <summary>The weight of the group in the definition's total score (set on the group's first criterion).</summary>
        public int GroupWeight { get; set; } = 1;

        /// <summary>
        /// The share (0 to 100 %) of the group's criteria that may pass only because a value is
        /// empty (set on the group's first criterion).
        /// </summary>
        public int MaxEmptyWeight { get; set; } = 100;

        /// <summary>Whether the criterion is the first of its group in its list.</summary>
        public bool FirstFieldInGroup =>
            GroupId != -1 && (Owner == null || Owner.InternalMatchCriteriaList.First(c => c.GroupId == GroupId) == this);

        /// <summary>The criterion whose settings its group takes: the group's first one, or itself.</summary>
        public MatchCriteria GroupLeader =>
            GroupId == -1 || Owner == null ? this : Owner.InternalMatchCriteriaList.First(c => c.GroupId == GroupId);

        /// <summary>The tables with a field mapped in this criterion.</summary>
        public IEnumerable<string> TableNames => _fields.Keys;

        /// <summary>
        /// The field the criterion compares in the table; isNotEmpty tells whether one is
        /// mapped there.
        /// </summary>
        public string GetMappedFieldName(string tableName, out bool isNotEmpty)
        {
            isNotEmpty = tableName != null && _fields.TryGetValue(tableName, out var fieldName) && !string.IsNullOrEmpty(fieldName);
            return isNotEmpty ? _fields[tableName] : null;
        }

        /// <summary>Maps the field of the table; null or empty unmaps the table.</summary>
        public void SetMappedFieldName(string tableName, string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
                _fields.Remove(tableName);
            else
                _fields[tableName] = fieldName;
        }

        internal void RenameTable(string oldName, string newName)
        {
            if (!_fields.TryGetValue(oldName, out var fieldName))
                return;
            _fields.Remove(oldName);
            _fields[newName] = fieldName;
        }

        /// <summary>A copy with the same fields and settings, in no list.</summary>
        public MatchCriteria Clone()
        {
            var clone = new MatchCriteria();
            foreach (var property in typeof(MatchCriteria).GetProperties().Where(p => p.GetSetMethod() != null))
                property.SetValue(clone, property.GetValue(this));
            foreach (var field in _fields)
                clone._fields[field.Key] = field.Value;
            return clone;
        }
    }
}
