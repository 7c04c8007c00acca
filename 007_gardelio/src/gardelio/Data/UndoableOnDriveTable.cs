using System;
using System.Collections.Generic;
using gardelio.XtraGridHelper;

namespace gardelio.Data
{
    /// <summary>
    /// An on-disk table whose changes can be undone and redone, step by step (a step starts with
    /// StartNewLog), and which still tells each cell's value from before any change. Its column
    /// tags are kept with it, so a table opened again from its files has them too.
    /// </summary>
    public class UndoableOnDriveTable : ITable2CoordsMapper
    {
        private sealed class Change
        {
            public int Row, Col;
            public object OldValue, NewValue;
        }

        private readonly object[] _tags;
        private readonly List<List<Change>> _undo = new List<List<Change>>();
        private readonly List<List<Change>> _redo = new List<List<Change>>();
        private readonly Dictionary<long, object> _originals = new Dictionary<long, object>();
        private bool _newLog = true;

        public UndoableOnDriveTable(OnDriveTable table, object[] tags)
        {
            Table = table;
            _tags = tags ?? new object[0];
        }

        /// <summary>The table underneath.</summary>
        public OnDriveTable Table { get; }

        /// <summary>What the table holds, for those who read it (a match result's ResultTableTags).</summary>
        public object Tag { get; set; }

        /// <summary>Raised when SetData changes a cell.</summary>
        public event EventHandler Changed;

        public int PossibleUndoCount => _undo.Count;

        public int PossibleRedoCount => _redo.Count;

        /// <summary>The changes from here on, until the next call, are undone as one step.</summary>
        public void StartNewLog()
        {
            _newLog = true;
        }

        public void Undo()
        {
            if (_undo.Count == 0)
                return;
            var step = _undo[_undo.Count - 1];
            _undo.RemoveAt(_undo.Count - 1);
            for (var i = step.Count - 1; i >= 0; i--)
                Table.SetData(step[i].OldValue, step[i].Row, step[i].Col);
            _redo.Add(step);
            _newLog = true;
        }

        public void Redo()
        {
            if (_redo.Count == 0)
                return;
            var step = _redo[_redo.Count - 1];
            _redo.RemoveAt(_redo.Count - 1);
            foreach (var change in step)
                Table.SetData(change.NewValue, change.Row, change.Col);
            _undo.Add(step);
            _newLog = true;
        }

        /// <summary>Whether the table's files are deleted when it is disposed.</summary>
        public bool ToDeleteFilesAfterClosing
        {
            get => Table.ToDeleteFilesAfterClosing;
            set => Table.ToDeleteFilesAfterClosing = value;
        }

        /// <summary>Removes the rows (with clearColumns the columns too) and forgets the steps.</summary>
        public void Clear(bool clearColumns)
        {
            Table.Clear(clearColumns);
            _undo.Clear();
            _redo.Clear();
            _originals.Clear();
            _newLog = true;
        }

        /// <summary>The cell's value before any change.</summary>
        public object GetOriginalData(int rowIndex, int colIndex)
        {
            return _originals.TryGetValue(Key(rowIndex, colIndex), out var value) ? value : Table.GetData(rowIndex, colIndex);
        }

        private static long Key(int rowIndex, int colIndex) => ((long)rowIndex << 16) | (uint)colIndex;

        #region ITable2CoordsMapper

        public string Name => Table.Name;

        public int RecordCount => Table.RecordCount;

        public int ColumnCount => Table.ColumnCount;

        public string GetColumnName(int colIndex) => Table.GetColumnName(colIndex);

        public object GetData(int rowIndex, int colIndex) => Table.GetData(rowIndex, colIndex);

        public object GetTag(int colIndex) => colIndex < _tags.Length ? _tags[colIndex] : Table.GetTag(colIndex);

        /// <summary>Sets a cell, as a change of the current step (a new step after StartNewLog, Undo or Redo).</summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            var old = Table.GetData(rowIndex, colIndex);
            if (Equals(old, obj))
                return;
            Table.SetData(obj, rowIndex, colIndex);
            var key = Key(rowIndex, colIndex);
            if (!_originals.ContainsKey(key))
                _originals[key] = old;
            if (_newLog || _undo.Count == 0)
            {
                _undo.Add(new List<Change>());
                _newLog = false;
            }
            _undo[_undo.Count - 1].Add(new Change { Row = rowIndex, Col = colIndex, OldValue = old, NewValue = obj });
            _redo.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public ITable2CoordsMapper GetReadOnlyView() => Table.GetReadOnlyView();

        public void Dispose()
        {
            Table.Dispose();
        }

        #endregion
    }
}
