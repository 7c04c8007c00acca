using System.Collections.Generic;
using System.Linq;
using gardelio.XtraGridHelper;

namespace VelviNex.Transformation
{
    /// <summary>
    /// The strings to replace in a column: pairs of a text and its replacement, applied in order
    /// (case matters). As a table it has the columns "Replace" and "With", one row per pair.
    /// </summary>
    public class CharactersToReplaceStorage : IContainer2CoordsMapper
    {
        private static readonly string[] ColumnNames = { "Replace", "With" };

        private readonly List<KeyValuePair<string, string>> _pairs = new List<KeyValuePair<string, string>>();

        public int Count
        {
            get { return _pairs.Count; }
        }

        public KeyValuePair<string, string> this[int index]
        {
            get { return _pairs[index]; }
        }

        public void Add(string text, string replacement)
        {
            _pairs.Add(new KeyValuePair<string, string>(text ?? string.Empty, replacement ?? string.Empty));
        }

        public void RemoveAt(int index)
        {
            _pairs.RemoveAt(index);
        }

        public CharactersToReplaceStorage Clone()
        {
            var copy = new CharactersToReplaceStorage();
            copy._pairs.AddRange(_pairs);
            return copy;
        }

        /// <summary>The value with every pair's text replaced, pair after pair; pairs with no text are skipped.</summary>
        public string Apply(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            foreach (var pair in _pairs)
            {
                if (!string.IsNullOrEmpty(pair.Key))
                {
                    value = value.Replace(pair.Key, pair.Value);
                }
            }

            return value;
        }

        /// <summary>The pairs as the columns grid shows them: "text → replacement; …".</summary>
        public override string ToString()
        {
            return string.Join("; ", _pairs.Where(p => !string.IsNullOrEmpty(p.Key)).Select(p => p.Key + " \u2192 " + p.Value));
        }

        public override bool Equals(object obj)
        {
            var other = obj as CharactersToReplaceStorage;
            return other != null && other._pairs.SequenceEqual(_pairs);
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public static bool operator ==(CharactersToReplaceStorage left, CharactersToReplaceStorage right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(CharactersToReplaceStorage left, CharactersToReplaceStorage right)
        {
            return !(left == right);
        }

        #region IContainer2CoordsMapper

        public int RecordCount
        {
            get { return _pairs.Count; }
        }

        public int ColumnCount
        {
            get { return ColumnNames.Length; }
        }

        public string GetColumnName(int colIndex)
        {
            return ColumnNames[colIndex];
        }

        public object GetData(int rowIndex, int colIndex)
        {
            var pair = _pairs[rowIndex];
            return colIndex == 0 ? pair.Key : pair.Value;
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            var text = obj == null ? string.Empty : obj.ToString();
            var pair = _pairs[rowIndex];
            _pairs[rowIndex] = colIndex == 0
                ? new KeyValuePair<string, string>(text, pair.Value)
                : new KeyValuePair<string, string>(pair.Key, text);
        }

        #endregion
    }
}
