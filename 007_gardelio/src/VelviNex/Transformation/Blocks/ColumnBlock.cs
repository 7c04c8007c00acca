using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using gardelio.Data.DataTransformation;
using gardelio.Data.DataTransformation.WordSmith;
using VelviNex.Transformation.Blocks.RegexBlock;
using VelviNex.Transformation.ProperCase;

namespace VelviNex.Transformation.Blocks
{
    /// <summary>
    /// The blocks of one column of a diagram, from its input value to its outputs: the copy of
    /// the original, cleansing and proper case, WordSmith, the regular expression, the value for
    /// empty values and the type conversion. Each output has a slot in the diagram's row of
    /// values; a slot of -1 is an output the column does not have.
    /// </summary>
    public class ColumnBlock
    {
        private readonly ColumnTransformation _transformation;
        private readonly ProperCaseOptions _properCaseOptions;
        private readonly bool _passThrough;
        private readonly bool _useWordSmith;

        public ColumnBlock(int inputIndex, ColumnTransformation transformation, ProperCaseOptions properCaseOptions)
        {
            InputIndex = inputIndex;
            _transformation = transformation;
            _properCaseOptions = properCaseOptions;
            _useWordSmith = transformation.UseWordSmith;
            _passThrough = !transformation.Active && !_useWordSmith && !transformation.RegExSettings.IsUsed
                           && transformation.TransformationType == TransformationTypes.String;
            CopySlot = -1;
            MainSlot = -1;
            RegexErrorSlot = -1;
            FormattedSlot = -1;
            WordSmithFlagSlot = -1;
            GroupSlots = new List<KeyValuePair<int, int>>();
            NewColumnSlots = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        }

        public int InputIndex { get; private set; }

        public ColumnTransformation Transformation
        {
            get { return _transformation; }
        }

        public int CopySlot { get; set; }

        public int MainSlot { get; set; }

        public int RegexErrorSlot { get; set; }

        /// <summary>The slot of the formatted output when it has a column of its own.</summary>
        public int FormattedSlot { get; set; }

        /// <summary>Each group column's slot, with the number of its group.</summary>
        public List<KeyValuePair<int, int>> GroupSlots { get; private set; }

        public int WordSmithFlagSlot { get; set; }

        /// <summary>The slot of each new column of the WordSmith dictionary, by its name.</summary>
        public Dictionary<string, int> NewColumnSlots { get; private set; }

        public void Process(object input, object[] values)
        {
            if (input == DBNull.Value)
            {
                input = null;
            }

            if (CopySlot >= 0)
            {
                values[CopySlot] = input;
            }

            if (_passThrough)
            {
                values[MainSlot] = input;
                return;
            }

            var text = input == null ? null : System.Convert.ToString(input, CultureInfo.InvariantCulture);
            text = CleansingBlock.Clean(text, _transformation, _properCaseOptions);
            if (_useWordSmith)
            {
                var found = new List<string>();
                var newColumns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                text = _transformation.WordSmithVisualizator.Apply(text, found, newColumns);
                if (WordSmithFlagSlot >= 0)
                {
                    values[WordSmithFlagSlot] = string.Join("; ", found.Distinct(StringComparer.OrdinalIgnoreCase));
                }

                foreach (var slot in NewColumnSlots)
                {
                    string value;
                    values[slot.Value] = newColumns.TryGetValue(slot.Key, out value) ? value : null;
                }
            }

            var regex = _transformation.RegExSettings.RegEx;
            if (regex != null)
            {
                var match = regex.Match(text ?? string.Empty);
                var formatted = match.Success ? _transformation.RegExSettings.Format(match) : null;
                foreach (var group in GroupSlots)
                {
                    values[group.Key] = match.Success ? match.Groups[group.Value].Value : null;
                }

                if (FormattedSlot >= 0)
                {
                    values[FormattedSlot] = formatted;
                }
                else
                {
                    text = formatted;
                }
            }

            if (RegexErrorSlot >= 0)
            {
                values[RegexErrorSlot] = _transformation.RegExSettings.ErrorMessage;
            }

            if (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(_transformation.ReplacementForEmptyValues))
            {
                text = _transformation.ReplacementForEmptyValues;
            }

            values[MainSlot] = TypeConversionBlock.Convert(text, _transformation.TransformationType);
        }

        /// <summary>Whether the column's WordSmith dictionary writes a column of the words it found.</summary>
        public bool HasWordSmithFlag
        {
            get { return _useWordSmith && _transformation.WordSmithVisualizator.ReplacementType == ReplacementType.FLAG; }
        }

        public bool UsesWordSmith
        {
            get { return _useWordSmith; }
        }

        /// <summary>The group items that are columns of their own, in their order.</summary>
        public IEnumerable<RegexpGroupItem> GroupColumns
        {
            get
            {
                var settings = _transformation.RegExSettings;
                if (settings.RegEx == null || !settings.UseAdvancedFunctionality)
                {
                    return Enumerable.Empty<RegexpGroupItem>();
                }

                return settings.RegexpGroupItems.Where(i => !i.IsFormattedOutput && i.Include && i.Order >= 0).OrderBy(i => i.Order);
            }
        }
    }
}
