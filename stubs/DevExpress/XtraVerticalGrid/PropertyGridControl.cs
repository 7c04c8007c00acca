// Stand-in for the DevExpress WinForms suite (not served by any registry): the property grid is
// the WinForms PropertyGrid. It shows the selected object through a view of it whose properties
// pass through CustomPropertyDescriptors; each property is a row ("row" and its name) that can be
// made read-only or given a button editor, whose ButtonClick the row's "..." button raises. A
// PropertyDescriptionControl shows the description of the property selected in its grid.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridAppearance
    {
        /// <summary>The look of category rows, kept.</summary>
        public AppearanceObject Category { get; } = new AppearanceObject();
    }

    public class PropertyGridOptionsBehavior
    {
        private readonly Action _changed;
        private bool _editable = true;

        internal PropertyGridOptionsBehavior(Action changed)
        {
            _changed = changed;
        }

        /// <summary>With Editable off every value is shown but none can be changed.</summary>
        public bool Editable
        {
            get => _editable;
            set
            {
                _editable = value;
                _changed();
            }
        }
    }

    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        private readonly Dictionary<string, BaseRow> _rows = new Dictionary<string, BaseRow>();
        private object _selectedObject;

        public PropertyGridControl()
        {
            OptionsBehavior = new PropertyGridOptionsBehavior(ShowAgain);
        }

        public PropertyGridAppearance Appearance { get; } = new PropertyGridAppearance();

        public PropertyGridOptionsBehavior OptionsBehavior { get; }

        /// <summary>The editors the grid keeps for its rows.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>The editors for values of a type, kept.</summary>
        public DefaultEditorCollection DefaultEditors { get; } = new DefaultEditorCollection();

        /// <summary>Raised when the grid reads the properties it shows; a handler may give others.</summary>
        public event CustomPropertyDescriptorsEventHandler CustomPropertyDescriptors;

        /// <summary>Raised when a row's editor is asked for; a handler may give the row another editor.</summary>
        public event GetCustomRowCellEditEventHandler CustomRecordCellEditForEditing;

        /// <summary>The object whose properties are shown.</summary>
        public new object SelectedObject
        {
            get => _selectedObject;
            set
            {
                _selectedObject = value;
                _rows.Clear();
                base.SelectedObject = value == null ? null : new SelectedObjectView(this, value);
            }
        }

        /// <summary>The row of a property of the selected object.</summary>
        public BaseRow GetRowByFieldName(string fieldName)
        {
            if (!_rows.TryGetValue(fieldName, out var row))
                _rows[fieldName] = row = new BaseRow(fieldName, ShowAgain);
            return row;
        }

        /// <summary>Opens every row that has rows under it.</summary>
        public void ExpandAllRows()
        {
            ExpandAllGridItems();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Shows the selected object's properties again, with the rows' current settings.</summary>
        private void ShowAgain()
        {
            if (_selectedObject != null)
                base.SelectedObject = new SelectedObjectView(this, _selectedObject);
        }

        internal PropertyDescriptorCollection CustomizeProperties(ITypeDescriptorContext context, PropertyDescriptorCollection properties)
        {
            if (CustomPropertyDescriptors == null)
                return properties;
            var args = new CustomPropertyDescriptorsEventArgs(context, properties);
            CustomPropertyDescriptors(this, args);
            return args.Properties ?? properties;
        }

        /// <summary>A row's editor: its RowEdit, or the one CustomRecordCellEditForEditing gives it.</summary>
        internal RepositoryItem RowEditor(string fieldName)
        {
            var row = GetRowByFieldName(fieldName);
            if (CustomRecordCellEditForEditing == null)
                return row.Properties.RowEdit;
            var args = new GetCustomRowCellEditEventArgs(row, row.Properties.RowEdit);
            CustomRecordCellEditForEditing(this, args);
            return args.RepositoryItem;
        }

        internal bool RowEditable(string fieldName) =>
            OptionsBehavior.Editable && (!_rows.TryGetValue(fieldName, out var row) || row.Properties.AllowEdit);

        /// <summary>The selected object as the WinForms grid sees it: its properties as the rows show them.</summary>
        private class SelectedObjectView : CustomTypeDescriptor, ITypeDescriptorContext
        {
            private readonly PropertyGridControl _grid;
            private readonly object _target;

            public SelectedObjectView(PropertyGridControl grid, object target)
                : base(TypeDescriptor.GetProvider(target).GetTypeDescriptor(target))
            {
                _grid = grid;
                _target = target;
            }

            public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                var properties = _grid.CustomizeProperties(this, TypeDescriptor.GetProperties(_target, attributes));
                return new PropertyDescriptorCollection(properties.Cast<PropertyDescriptor>()
                    .Select(p => (PropertyDescriptor)new RowDescriptor(_grid, p)).ToArray());
            }

            // The view owns its rows: Mono's grid puts a row's owner in place of the object it shows, and shows that again on Refresh.
            public override object GetPropertyOwner(PropertyDescriptor pd) => this;

            IContainer ITypeDescriptorContext.Container => null;
            object ITypeDescriptorContext.Instance => _target;
            PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor => null;
            bool ITypeDescriptorContext.OnComponentChanging() => true;

            void ITypeDescriptorContext.OnComponentChanged()
            {
            }

            object IServiceProvider.GetService(Type serviceType) => null;
        }

        /// <summary>A property shown as a row: read-only where the row or grid says so, with the row's button editor.</summary>
        private class RowDescriptor : PropertyDescriptor
        {
            private readonly PropertyGridControl _grid;
            private readonly PropertyDescriptor _inner;

            public RowDescriptor(PropertyGridControl grid, PropertyDescriptor inner) : base(inner)
            {
                _grid = grid;
                _inner = inner;
            }

            public override Type ComponentType => _inner.ComponentType;
            public override bool IsReadOnly => _inner.IsReadOnly || !_grid.RowEditable(_inner.Name);
            public override Type PropertyType => _inner.PropertyType;
            public override TypeConverter Converter => _inner.Converter;

            private static object Owner(object component) => component is ITypeDescriptorContext view ? view.Instance : component;

            public override bool CanResetValue(object component) => _inner.CanResetValue(Owner(component));
            public override object GetValue(object component) => _inner.GetValue(Owner(component));
            public override void ResetValue(object component) => _inner.ResetValue(Owner(component));
            public override void SetValue(object component, object value) => _inner.SetValue(Owner(component), value);
            public override bool ShouldSerializeValue(object component) => _inner.ShouldSerializeValue(Owner(component));

            public override object GetEditor(Type editorBaseType)
            {
                if (editorBaseType == typeof(UITypeEditor) && _grid.RowEditor(_inner.Name) is RepositoryItemButtonEdit buttonEdit)
                    return new ButtonEditEditor(buttonEdit);
                return _inner.GetEditor(editorBaseType);
            }
        }

        /// <summary>The "..." button of a row with a button editor raises the editor's ButtonClick for its first button.</summary>
        private class ButtonEditEditor : UITypeEditor
        {
            private readonly RepositoryItemButtonEdit _item;

            public ButtonEditEditor(RepositoryItemButtonEdit item)
            {
                _item = item;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                var button = _item.Buttons.FirstOrDefault(b => b.Visible);
                if (button != null)
                    _item.RaiseButtonClick(_item, button);
                return context?.PropertyDescriptor != null && context.Instance != null ? context.PropertyDescriptor.GetValue(context.Instance) : value;
            }
        }
    }

    /// <summary>Shows the description of the property selected in a property grid.</summary>
    public class PropertyDescriptionControl : Label
    {
        private PropertyGridControl _propertyGrid;

        public PropertyGridControl PropertyGrid
        {
            get => _propertyGrid;
            set
            {
                if (_propertyGrid != null)
                {
                    _propertyGrid.SelectedGridItemChanged -= PropertyGrid_Changed;
                    _propertyGrid.SelectedObjectsChanged -= PropertyGrid_Changed;
                }
                _propertyGrid = value;
                if (value != null)
                {
                    value.HelpVisible = false;
                    value.SelectedGridItemChanged += PropertyGrid_Changed;
                    value.SelectedObjectsChanged += PropertyGrid_Changed;
                }
                ShowDescription();
            }
        }

        private void PropertyGrid_Changed(object sender, EventArgs e) => ShowDescription();

        private void ShowDescription()
        {
            var property = _propertyGrid?.SelectedGridItem?.PropertyDescriptor;
            Text = property == null ? "" : property.DisplayName + Environment.NewLine + property.Description;
        }
    }
}
