// Stand-in for the DevExpress WinForms suite (not served by any registry): the events a property
// grid raises to let the program choose the properties shown and a row's editor.
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    /// <summary>
    /// Raised when the grid reads the properties of the selected object (Context.PropertyDescriptor
    /// is null) or of a property's value; a handler may set other Properties.
    /// </summary>
    public class CustomPropertyDescriptorsEventArgs : EventArgs
    {
        public CustomPropertyDescriptorsEventArgs(ITypeDescriptorContext context, PropertyDescriptorCollection properties)
        {
            Context = context;
            Properties = properties;
        }

        public ITypeDescriptorContext Context { get; }
        public PropertyDescriptorCollection Properties { get; set; }
    }

    public delegate void CustomPropertyDescriptorsEventHandler(object sender, CustomPropertyDescriptorsEventArgs e);

    /// <summary>Asks for the editor of a row; a handler may set RepositoryItem.</summary>
    public class GetCustomRowCellEditEventArgs : EventArgs
    {
        public GetCustomRowCellEditEventArgs(BaseRow row, RepositoryItem repositoryItem)
        {
            Row = row;
            RepositoryItem = repositoryItem;
        }

        public BaseRow Row { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);
}
