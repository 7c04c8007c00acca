using System;
using System.Reflection;

namespace gardelio.Data
{
    /// <summary>
    /// An OLE DB source chosen in Windows' own data link dialog ("Data Link Properties"), which
    /// builds the connection string for any installed provider. The dialog is a Windows COM
    /// component: where it is not registered, GetConnectionString says so in ErrorLog and
    /// returns false.
    /// </summary>
    public class OleUniversal : OleDbHelper
    {
        private const string DataLinksProgId = "DataLinks";

        private readonly int _ownerWindow;

        /// <summary>A reader whose dialog belongs to the window with that handle (0: none).</summary>
        public OleUniversal(int ownerWindow)
        {
            _ownerWindow = ownerWindow;
        }

        /// <summary>
        /// Shows the data link dialog, owned by the window with that handle (0: the one given to
        /// the constructor), and takes the connection string it builds. False when the user
        /// cancels or the dialog is not there.
        /// </summary>
        public bool GetConnectionString(int ownerWindow)
        {
            _errorLog.Clear();
            var dataLinksType = Type.GetTypeFromProgID(DataLinksProgId);
            if (dataLinksType == null)
            {
                _errorLog.AppendLine("The OLE DB data link dialog is not registered on this system.");
                return false;
            }
            var dataLinks = Activator.CreateInstance(dataLinksType);
            dataLinksType.InvokeMember("hWnd", BindingFlags.SetProperty, null, dataLinks,
                new object[] { ownerWindow != 0 ? ownerWindow : _ownerWindow });
            var connection = dataLinksType.InvokeMember("PromptNew", BindingFlags.InvokeMethod, null, dataLinks, null);
            if (connection == null)
                return false;
            ConnectionString = (string)connection.GetType().InvokeMember("ConnectionString", BindingFlags.GetProperty, null, connection, null);
            return !string.IsNullOrEmpty(ConnectionString);
        }
    }
}
