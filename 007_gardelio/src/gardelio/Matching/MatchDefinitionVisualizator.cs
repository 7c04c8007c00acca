using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using gardelio.XtraGridHelper;
using VelviNex.Core.Helpers;

namespace gardelio.Matching
{
    /// <summary>
    /// A match definition as its grid shows it: a row per criterion; a column per table with the
    /// field the criterion compares there, then a column per option (StaticFields, in order).
    /// </summary>
    public class MatchDefinitionVisualizator : IContainer2CoordsMapper
    {
        /// <summary>The options of a criterion, in the order of their columns after the table columns.</summary>
        public enum StaticFields
        {
            Include,
            NoCase,
            AlphanumericOnly,
            RemoveDiacritics,
            PermissiveFirstEmpty,
            PermissiveBothEmpty,
            Permissive5MatchingTwoFieldsNonEmpty,
            /// <summary>The criteria group (1 to 9).</summary>
            Customers,
            /// <summary>The cross-column group (1 to 9).</summary>
            References,
            CrossColumnNonMatch,
            EmptyToMinScore,
            WordOrderIrregularity,
            GroupLevel,
            GroupWeight,
            MaxEmptyWeight
        }

        /// <summary>The value of the group columns for "no group".</summary>
        public static readonly string EmptyValue = "-";

        private static readonly StaticFields[] AllStaticFields = (StaticFields[])Enum.GetValues(typeof(StaticFields));

        private readonly MatchDefinitionBuilderCore _builder;

        internal MatchDefinitionVisualizator(MatchDefinitionBuilderCore builder)
        {
            _builder = builder;
        }

        public MatchCriteriaList MatchCriteriaList { get; } = new MatchCriteriaList();

        /// <summary>The criterion that fields dropped in Merge mode go into.</summary>
        public MatchCriteria ActiveMatchCriteria { get; set; }

        public int GetActiveMatchCriteriaIndex() => ActiveMatchCriteria == null ? -1 : MatchCriteriaList.IndexOf(ActiveMatchCriteria);

        private int TableCount => _builder.AvailableFields.TableCount;

        /// <summary>Whether a criterion compares the field of the table.</summary>
        public bool IsMapped(string tableName, string fieldName)
        {
            return !string.IsNullOrEmpty(fieldName) && MatchCriteriaList.InternalMatchCriteriaList.Any(c =>
                string.Equals(c.GetMappedFieldName(tableName, out _), fieldName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Whether a criterion uses an option that only the advanced columns show.</summary>
        public bool IsAnyAdvancedOptionOn()
        {
            return MatchCriteriaList.InternalMatchCriteriaList.Any(c => c.GroupId != -1 || c.CrossColumnGroupId != -1
                || c.CrossColumnNonMatch || c.EmptyToMinScore || c.WordOrderIrregularity);
        }

        /// <summary>The fields the criteria compare in the table, one per criterion that maps one.</summary>
        public List<string> GetMappedFieldNames(string tableName)
        {
            var names = new List<string>();
            foreach (var criteria in MatchCriteriaList.InternalMatchCriteriaList)
            {
                var name = criteria.GetMappedFieldName(tableName, out var isNotEmpty);
                if (isNotEmpty)
                    names.Add(name);
            }
            return names;
        }

        /// <summary>
        /// Gives the criteria of the row's group below the row the group's settings, which the
        /// group's first criterion holds.
        /// </summary>
        public void AdjustMaxEmptyWeightsBelow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= MatchCriteriaList.Count)
                return;
            var leader = MatchCriteriaList[rowIndex].GroupLeader;
            for (var i = rowIndex + 1; i < MatchCriteriaList.Count; i++)
            {
                var criteria = MatchCriteriaList[i];
                if (criteria.GroupId == -1 || criteria.GroupId != leader.GroupId)
                    continue;
                criteria.Level = leader.Level;
                criteria.GroupWeight = leader.GroupWeight;
                criteria.MaxEmptyWeight = leader.MaxEmptyWeight;
                criteria.EmptyToMinScore = leader.EmptyToMinScore;
            }
        }

        #region IContainer2CoordsMapper

        public int RecordCount => MatchCriteriaList.Count;

        public int ColumnCount => TableCount + AllStaticFields.Length;

        public string GetColumnName(int colIndex)
        {
            return colIndex < TableCount ? _builder.AvailableFields.GetTableName(colIndex) : AllStaticFields[colIndex - TableCount].ToString().GetProperName();
        }

        public object GetData(int rowIndex, int colIndex)
        {
            var criteria = MatchCriteriaList[rowIndex];
            if (colIndex < TableCount)
                return criteria.GetMappedFieldName(_builder.AvailableFields.GetTableName(colIndex), out _) ?? string.Empty;
            var leader = criteria.GroupLeader;
            switch (AllStaticFields[colIndex - TableCount])
            {
                case StaticFields.Include: return criteria.Include;
                case StaticFields.NoCase: return criteria.NoCase;
                case StaticFields.AlphanumericOnly: return criteria.AlphanumericOnly;
                case StaticFields.RemoveDiacritics: return criteria.RemoveDiacritics;
                case StaticFields.PermissiveFirstEmpty: return criteria.PermissiveFirstEmpty;
                case StaticFields.PermissiveBothEmpty: return criteria.PermissiveBothEmpty;
                case StaticFields.Permissive5MatchingTwoFieldsNonEmpty: return criteria.Permissive5MatchingTwoFieldsNonEmpty;
                case StaticFields.Customers: return GroupText(criteria.GroupId);
                case StaticFields.References: return GroupText(criteria.CrossColumnGroupId);
                case StaticFields.CrossColumnNonMatch: return criteria.CrossColumnNonMatch;
                case StaticFields.EmptyToMinScore: return leader.EmptyToMinScore;
                case StaticFields.WordOrderIrregularity: return criteria.WordOrderIrregularity;
                case StaticFields.GroupLevel: return (int)Math.Round(leader.Level * 100);
                case StaticFields.GroupWeight: return leader.GroupWeight;
                default: return leader.MaxEmptyWeight;
            }
        }

        /// <summary>
        /// Sets an option of a criterion. The table columns change only by mapping, and a value out
        /// of an option's range is refused; MatchDefinitionBuilder.SetDataCanceled tells which.
        /// Group settings go to the group's first criterion.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            _builder.SetDataCanceled = true;
            if (colIndex < TableCount || rowIndex < 0 || rowIndex >= MatchCriteriaList.Count)
                return;
            var criteria = MatchCriteriaList[rowIndex];
            var leader = criteria.GroupLeader;
            var field = AllStaticFields[colIndex - TableCount];
            switch (field)
            {
                case StaticFields.Customers:
                case StaticFields.References:
                    if (!TryParseGroup(obj, out var group))
                        return;
                    if (field == StaticFields.Customers)
                        criteria.GroupId = group;
                    else
                        criteria.CrossColumnGroupId = group;
                    break;
                case StaticFields.GroupLevel:
                case StaticFields.GroupWeight:
                case StaticFields.MaxEmptyWeight:
                    if (!TryParseInt(obj, out var value) || value < 0 || value > 100 || field == StaticFields.GroupWeight && value < 1)
                        return;
                    if (field == StaticFields.GroupLevel)
                        leader.Level = value / 100.0;
                    else if (field == StaticFields.GroupWeight)
                        leader.GroupWeight = value;
                    else
                        leader.MaxEmptyWeight = value;
                    break;
                default:
                    if (!TryParseBool(obj, out var flag))
                        return;
                    SetFlag(field == StaticFields.EmptyToMinScore ? leader : criteria, field, flag);
                    break;
            }
            _builder.SetDataCanceled = false;
            _builder.DoOnProjectChanged();
        }

        #endregion

        private static void SetFlag(MatchCriteria criteria, StaticFields field, bool flag)
        {
            switch (field)
            {
                case StaticFields.Include: criteria.Include = flag; break;
                case StaticFields.NoCase: criteria.NoCase = flag; break;
                case StaticFields.AlphanumericOnly: criteria.AlphanumericOnly = flag; break;
                case StaticFields.RemoveDiacritics: criteria.RemoveDiacritics = flag; break;
                case StaticFields.PermissiveFirstEmpty: criteria.PermissiveFirstEmpty = flag; break;
                case StaticFields.PermissiveBothEmpty: criteria.PermissiveBothEmpty = flag; break;
                case StaticFields.Permissive5MatchingTwoFieldsNonEmpty: criteria.Permissive5MatchingTwoFieldsNonEmpty = flag; break;
                case StaticFields.CrossColumnNonMatch: criteria.CrossColumnNonMatch = flag; break;
                case StaticFields.EmptyToMinScore: criteria.EmptyToMinScore = flag; break;
                case StaticFields.WordOrderIrregularity: criteria.WordOrderIrregularity = flag; break;
            }
        }

        private static object GroupText(int group) => group == -1 ? EmptyValue : group.ToString(CultureInfo.InvariantCulture);

        private static bool TryParseGroup(object obj, out int group)
        {
            group = -1;
            var text = Convert.ToString(obj, CultureInfo.InvariantCulture)?.Trim();
            if (string.IsNullOrEmpty(text) || text == EmptyValue)
                return true;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out group) && group >= 1 && group <= 9
                   || (group = -1) != -1;
        }

        private static bool TryParseInt(object obj, out int value)
        {
            value = 0;
            if (obj is int i)
            {
                value = i;
                return true;
            }
            if (obj is decimal || obj is double || obj is float || obj is long)
            {
                value = Convert.ToInt32(obj);
                return true;
            }
            return int.TryParse(Convert.ToString(obj, CultureInfo.CurrentCulture), NumberStyles.Integer, CultureInfo.CurrentCulture, out value);
        }

        private static bool TryParseBool(object obj, out bool value)
        {
            value = false;
            if (obj is bool b)
            {
                value = b;
                return true;
            }
            return bool.TryParse(Convert.ToString(obj, CultureInfo.InvariantCulture), out value);
        }
    }
}
