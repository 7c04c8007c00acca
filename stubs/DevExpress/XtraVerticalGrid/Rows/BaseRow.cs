// Stand-in for the DevExpress WinForms suite (not served by any registry): the rows of a property
// grid (one for each property of the selected object, named "row" and the property's name), their
// settings, and the editors the grid uses for values of a type.
using System;
using System.Collections.ObjectModel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>What a row shows and whether its value can be changed.</summary>
    public class RowProperties
    {
        private readonly Action _changed;
        private RepositoryItem _rowEdit;
        private bool _allowEdit = true;

        internal RowProperties(string fieldName, Action changed)
        {
            FieldName = fieldName;
            _changed = changed;
        }

        /// <summary>The property the row shows.</summary>
        public string FieldName { get; }

        /// <summary>The row's editor: a button editor's buttons open its ButtonClick.</summary>
        public RepositoryItem RowEdit
        {
            get => _rowEdit;
            set
            {
                _rowEdit = value;
                _changed();
            }
        }

        /// <summary>With AllowEdit off the value is shown but cannot be changed.</summary>
        public bool AllowEdit
        {
            get => _allowEdit;
            set
            {
                _allowEdit = value;
                _changed();
            }
        }
    }

    public class BaseRow
    {
        internal BaseRow(string fieldName, Action changed)
        {
            Name = "row" + fieldName;
            Properties = new RowProperties(fieldName, changed);
        }

        public string Name { get; }
        public RowProperties Properties { get; }
    }

    /// <summary>The editor the grid uses for every value of a type, kept.</summary>
    public class DefaultEditor
    {
        public DefaultEditor(Type editingType, RepositoryItem edit)
        {
            EditingType = editingType;
            Edit = edit;
        }

        public Type EditingType { get; }
        public RepositoryItem Edit { get; }
    }

    public class DefaultEditorCollection : Collection<DefaultEditor>
    {
        public void AddRange(DefaultEditor[] editors)
        {
            foreach (var editor in editors)
                Add(editor);
        }
    }
}
