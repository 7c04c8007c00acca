using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.XtraGridHelper;

namespace gardelio.Data.FixedWidth
{
    /// <summary>
    /// One field of a fixed-width layout: its name, the type its text is read as, and how many
    /// characters it takes.
    /// </summary>
    public class FixedWidthField
    {
        public FixedWidthField(string name, Type type, int width)
        {
            Name = name;
            Type = type;
            Width = width;
        }

        public string Name { get; set; }

        public Type Type { get; set; }

        /// <summary>The number of characters the field takes in every record.</summary>
        public int Width { get; set; }
    }

    /// <summary>
    /// The layout of a fixed-width file: its fields in record order and the text that stands
    /// between two fields (ColumnsDelimiter, often empty). As a grid it shows one field per row,
    /// with its name, type and width in columns 0, 1 and 2, all editable.
    /// </summary>
    public class FixedWidthFields : IContainer2CoordsMapper
    {
        /// <summary>The types a field can be read as.</summary>
        private static readonly Type[] SupportedTypes =
        {
            typeof(bool), typeof(byte), typeof(short), typeof(int), typeof(long),
            typeof(double), typeof(float), typeof(decimal), typeof(string), typeof(DateTime)
        };

        private readonly List<FixedWidthField> _fields = new List<FixedWidthField>();
        private string _columnsDelimiter = string.Empty;

        /// <summary>Raised when ColumnsDelimiter changes value.</summary>
        internal event Action ColumnsDelimiterChanged;

        /// <summary>The text between two fields of a record; empty (never null) when the fields follow each other directly.</summary>
        public string ColumnsDelimiter
        {
            get => _columnsDelimiter;
            set
            {
                value = value ?? string.Empty;
                if (value == _columnsDelimiter)
                    return;
                _columnsDelimiter = value;
                ColumnsDelimiterChanged?.Invoke();
            }
        }

        /// <summary>The length of a record in this layout: the widths of all fields and the delimiters between them; 0 without fields.</summary>
        public int MeasuredRecordLength => _fields.Count == 0 ? 0 : _fields.Sum(f => f.Width) + (_fields.Count - 1) * _columnsDelimiter.Length;

        public FixedWidthField this[int index] => _fields[index];

        public int Count => _fields.Count;

        public int RecordCount => _fields.Count;

        public int ColumnCount => 3;

        public string GetColumnName(int colIndex)
        {
            switch (colIndex)
            {
                case 0:
                    return "Name";
                case 1:
                    return "Type";
                default:
                    return "Width";
            }
        }

        /// <summary>The field's name, its type as TypeToShortString gives it, or its width.</summary>
        public object GetData(int rowIndex, int colIndex)
        {
            var field = _fields[rowIndex];
            switch (colIndex)
            {
                case 0:
                    return field.Name;
                case 1:
                    return TypeToShortString(field.Type);
                default:
                    return field.Width;
            }
        }

        /// <summary>
        /// Sets the field's name (any text: IsFieldNameValid tells whether it can be used), its
        /// type from a short type name, or its width. Throws ArgumentException for an unknown type
        /// name and FormatException for a width that is not a number.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            var field = _fields[rowIndex];
            switch (colIndex)
            {
                case 0:
                    field.Name = Convert.ToString(obj);
                    break;
                case 1:
                    field.Type = ShortStringToType(Convert.ToString(obj));
                    break;
                default:
                    field.Width = Convert.ToInt32(obj);
                    break;
            }
        }

        /// <summary>Adds a field at the end. Throws ArgumentException when the name is empty or another field has it (case is ignored).</summary>
        public void Add(string name, Type type, int width)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("A field needs a name.");
            if (_fields.Any(f => SameName(f.Name, name)))
                throw new ArgumentException("A field named '" + name + "' already exists.");
            _fields.Add(new FixedWidthField(name, type, width));
        }

        public void RemoveAt(int index)
        {
            _fields.RemoveAt(index);
        }

        /// <summary>Swaps the field with the one before it; the first field stays where it is.</summary>
        public void MoveUp(int index)
        {
            if (index > 0)
                Swap(index, index - 1);
        }

        /// <summary>Swaps the field with the one after it; the last field stays where it is.</summary>
        public void MoveDown(int index)
        {
            if (index < _fields.Count - 1)
                Swap(index, index + 1);
        }

        /// <summary>Whether the layout can be read with: it has fields, every name is valid and every width is positive.</summary>
        public bool Valid()
        {
            return _fields.Count > 0
                   && Enumerable.Range(0, _fields.Count).All(IsFieldNameValid)
                   && _fields.All(f => f.Width > 0);
        }

        /// <summary>Whether the field's name is not blank and no other field has it (case and surrounding spaces are ignored).</summary>
        public bool IsFieldNameValid(int index)
        {
            var name = _fields[index].Name;
            return !string.IsNullOrWhiteSpace(name)
                   && !_fields.Where((f, i) => i != index && SameName(f.Name, name)).Any();
        }

        /// <summary>The short name of a type, as the layout editor lists it and layout files keep it: "String", "Int32", "DateTime", …</summary>
        public static string TypeToShortString(Type type)
        {
            return type.Name;
        }

        /// <summary>The supported type with that short name (case ignored). Throws ArgumentException for any other name.</summary>
        internal static Type ShortStringToType(string shortName)
        {
            var type = SupportedTypes.FirstOrDefault(t => string.Equals(t.Name, shortName, StringComparison.OrdinalIgnoreCase));
            if (type == null)
                throw new ArgumentException("'" + shortName + "' is not a field type.");
            return type;
        }

        /// <summary>Whether a field can be read as this type; other types are exported as String.</summary>
        internal static bool IsSupported(Type type)
        {
            return SupportedTypes.Contains(type);
        }

        /// <summary>Where the field starts in a record: the widths of the fields before it and a delimiter after each.</summary>
        internal int Offset(int index)
        {
            return _fields.Take(index).Sum(f => f.Width) + index * _columnsDelimiter.Length;
        }

        internal void Clear()
        {
            _fields.Clear();
        }

        private void Swap(int first, int second)
        {
            var field = _fields[first];
            _fields[first] = _fields[second];
            _fields[second] = field;
        }

        private static bool SameName(string first, string second)
        {
            return string.Equals(first?.Trim(), second?.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
