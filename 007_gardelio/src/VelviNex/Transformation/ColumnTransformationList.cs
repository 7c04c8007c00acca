using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.Data.DataTransformation;
using gardelio.XtraGridHelper;

namespace VelviNex.Transformation
{
    /// <summary>
    /// The column transformations of a source, one per column of its input table, in the
    /// table's order. As a table (the Standardization tab's columns grid) it has a row per
    /// column and these columns, in this order: 0 Input (the field), 1 TransformationType,
    /// 2 CopyField, 3 UpperCase, 4 LowerCase, 5 ChangeCase, 6 ProperCase (the settings as text),
    /// 7 RemoveNonPrintableCharacters, 8 ReplacementForNonPrintableCharacters,
    /// 9 CharactersToRemove, 10 RemoveDigits, 11 RemoveLetters, 12 ReplacementForEmptyValues,
    /// 13 StringsToReplace, 14 RemoveSpaces, 15 RemoveLeadingSpaces, 16 RemoveTrailingSpaces,
    /// 17 ReplaceOsWithZeros, 18 ReplaceZerosWithOs, 19 RegularExpression, 20 WordSmith (the
    /// number of dictionary entries), 21 Notes, 22 RegExErrorMessage.
    /// </summary>
    public class ColumnTransformationList : IContainer2CoordsMapper, IDisposable
    {
        private static readonly string[] ColumnNames =
        {
            "Input", "TransformationType", "CopyField", "UpperCase", "LowerCase", "ChangeCase", "ProperCase",
            "RemoveNonPrintableCharacters", "ReplacementForNonPrintableCharacters", "CharactersToRemove",
            "RemoveDigits", "RemoveLetters", "ReplacementForEmptyValues", "StringsToReplace", "RemoveSpaces",
            "RemoveLeadingSpaces", "RemoveTrailingSpaces", "ReplaceOsWithZeros", "ReplaceZerosWithOs",
            "RegularExpression", "WordSmith", "Notes", "RegExErrorMessage"
        };

        private readonly List<ColumnTransformation> _transformations = new List<ColumnTransformation>();

        public ColumnTransformationList(string tempDataPath)
        {
            TempDataPath = tempDataPath;
        }

        /// <summary>Where the WordSmith tables of the columns are kept.</summary>
        public string TempDataPath { get; private set; }

        public int Count
        {
            get { return _transformations.Count; }
        }

        public ColumnTransformation this[int index]
        {
            get { return _transformations[index]; }
        }

        public void Add(ColumnTransformation transformation)
        {
            _transformations.Add(transformation);
        }

        /// <summary>The transformation of a field (case ignored), or null.</summary>
        public ColumnTransformation Find(string fieldName)
        {
            return _transformations.FirstOrDefault(t => string.Equals(t.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Makes the list follow a table's columns: a transformation per field in the fields'
        /// order, those of fields already there kept, new ones with nothing to do; those of fields
        /// no longer there are dropped.
        /// </summary>
        public void Synchronize(IEnumerable<string> fieldNames)
        {
            var kept = new List<ColumnTransformation>();
            foreach (var fieldName in fieldNames)
            {
                kept.Add(Find(fieldName) ?? new ColumnTransformation(fieldName, TempDataPath));
            }

            foreach (var dropped in _transformations.Except(kept))
            {
                dropped.WordSmithVisualizator?.Dispose();
            }

            _transformations.Clear();
            _transformations.AddRange(kept);
        }

        /// <summary>Takes the settings of the other list's transformations of the same fields; the others stay as they are.</summary>
        public void Copy(ColumnTransformationList other)
        {
            if (other == null || ReferenceEquals(other, this))
            {
                return;
            }

            foreach (var transformation in _transformations)
            {
                var source = other.Find(transformation.FieldName);
                if (source != null)
                {
                    transformation.CopySettingsFrom(source);
                }
            }
        }

        #region IContainer2CoordsMapper

        public int RecordCount
        {
            get { return _transformations.Count; }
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
            var t = _transformations[rowIndex];
            switch (colIndex)
            {
                case 0: return t.FieldName;
                case 1: return t.TransformationType.ToString();
                case 2: return t.CopyField;
                case 3: return t.UpperCase;
                case 4: return t.LowerCase;
                case 5: return t.ChangeCase;
                case 6: return t.ProperCaseSettings.ToString();
                case 7: return t.RemoveNonPrintableCharacters;
                case 8: return t.ReplacementForNonPrintableCharacters;
                case 9: return t.CharactersToRemove;
                case 10: return t.RemoveDigits;
                case 11: return t.RemoveLetters;
                case 12: return t.ReplacementForEmptyValues;
                case 13: return t.CharactersToReplace.ToString();
                case 14: return t.RemoveSpaces;
                case 15: return t.RemoveLeadingSpaces;
                case 16: return t.RemoveTrailingSpaces;
                case 17: return t.ReplaceOsWithZeros;
                case 18: return t.ReplaceZerosWithOs;
                case 19: return t.RegExSettings.Expression;
                case 20: return t.UseWordSmith ? (t.WordSmithVisualizator.WordsToReplaceDictionary.Keys
                    .Union(t.WordSmithVisualizator.NewColumnsDictionary.Keys).Count()).ToString() : string.Empty;
                case 21: return t.Note;
                case 22: return t.RegExErrorMessage;
                default: throw new ArgumentOutOfRangeException(nameof(colIndex));
            }
        }

        /// <summary>
        /// Sets a setting from a cell's value. The columns edited through their own dialogs
        /// (strings to replace, WordSmith) and the error message are left as they are.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            var t = _transformations[rowIndex];
            var text = obj == null || obj == DBNull.Value ? string.Empty : obj.ToString();
            var flag = obj is bool ? (bool)obj : bool.TryParse(text, out var parsed) && parsed;
            switch (colIndex)
            {
                case 1:
                    t.TransformationType = TransformationTypeHelper.Parse(text);
                    break;
                case 2: t.CopyField = flag; break;
                case 3: t.UpperCase = flag; break;
                case 4: t.LowerCase = flag; break;
                case 5: t.ChangeCase = flag; break;
                case 6: t.ProperCaseSettings = ProperCaseSettings.Parse(text); break;
                case 7: t.RemoveNonPrintableCharacters = flag; break;
                case 8: t.ReplacementForNonPrintableCharacters = text; break;
                case 9: t.CharactersToRemove = text; break;
                case 10: t.RemoveDigits = flag; break;
                case 11: t.RemoveLetters = flag; break;
                case 12: t.ReplacementForEmptyValues = text; break;
                case 14: t.RemoveSpaces = flag; break;
                case 15: t.RemoveLeadingSpaces = flag; break;
                case 16: t.RemoveTrailingSpaces = flag; break;
                case 17: t.ReplaceOsWithZeros = flag; break;
                case 18: t.ReplaceZerosWithOs = flag; break;
                case 19: t.RegExSettings.Expression = text; break;
                case 21: t.Note = text; break;
            }
        }

        #endregion

        public void Dispose()
        {
            foreach (var transformation in _transformations)
            {
                transformation.WordSmithVisualizator?.Dispose();
            }
        }
    }
}
