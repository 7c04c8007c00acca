// Stand-in for the DevExpress WinForms suite (not served by any registry): the event a view raises
// when its selected rows change.
using System;

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
