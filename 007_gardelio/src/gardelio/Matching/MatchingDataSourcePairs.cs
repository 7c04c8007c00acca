using System;
using System.Collections.Generic;
using System.Linq;

namespace gardelio.Matching
{
    /// <summary>
    /// The pairs of data sources whose records are compared, by source alias; a source paired
    /// with itself is searched for duplicates within it. A pair has no direction.
    /// </summary>
    public class MatchingDataSourcePairs
    {
        private readonly List<Tuple<string, string>> _pairs = new List<Tuple<string, string>>();

        public int Count => _pairs.Count;

        public Tuple<string, string> this[int index] => _pairs[index];

        public IEnumerable<Tuple<string, string>> Pairs => _pairs;

        public bool Contains(string aliasA, string aliasB) => IndexOf(aliasA, aliasB) >= 0;

        public void Add(string aliasA, string aliasB)
        {
            if (!Contains(aliasA, aliasB))
                _pairs.Add(Tuple.Create(aliasA, aliasB));
        }

        public void Remove(string aliasA, string aliasB)
        {
            var index = IndexOf(aliasA, aliasB);
            if (index >= 0)
                _pairs.RemoveAt(index);
        }

        public void Clear() => _pairs.Clear();

        internal void Rename(string oldAlias, string newAlias)
        {
            for (var i = 0; i < _pairs.Count; i++)
            {
                var a = Same(_pairs[i].Item1, oldAlias) ? newAlias : _pairs[i].Item1;
                var b = Same(_pairs[i].Item2, oldAlias) ? newAlias : _pairs[i].Item2;
                _pairs[i] = Tuple.Create(a, b);
            }
        }

        internal void RemoveAll(Func<Tuple<string, string>, bool> predicate) => _pairs.RemoveAll(p => predicate(p));

        private int IndexOf(string aliasA, string aliasB) => _pairs.FindIndex(p =>
            Same(p.Item1, aliasA) && Same(p.Item2, aliasB) || Same(p.Item1, aliasB) && Same(p.Item2, aliasA));

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }
}
