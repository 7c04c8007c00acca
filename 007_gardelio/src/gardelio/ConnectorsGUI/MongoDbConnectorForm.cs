using System;
using System.Windows.Forms;
using gardelio.Forms;

namespace gardelio.ConnectorsGUI
{
    /// <summary>
    /// Helper form to connect to MongoDB database.
    /// </summary>
    public partial class MongoDbConnectorForm : OkCancelForm
    {
        private string _serverName = "127.0.0.1";
        private int _port = 27017;
        private string _databaseName = "test";

        /// <summary>
        /// A negative port leaves the port box empty, and a null server or database name shows as
        /// an empty box.
        /// </summary>
        public MongoDbConnectorForm(string serverName, int port = -1, string databaseName = "test")
        {
            InitializeComponent();

            this.ServerName = serverName;
            this.Port = port;
            this.DatabaseName = databaseName;
        }

        public MongoDbConnectorForm()
            : this(string.Empty, -1, "test")
        {
        }

        /// <summary>
        /// Server name where the database is physically located.
        /// </summary>
        public string ServerName
        {
            get
            {
                // Every get rereads the box without surrounding spaces, so the user's edits
                // replace whatever the setter stored.
                _serverName = serverTextEdit.Text.Trim();
                return _serverName;
            }
            set
            {
                _serverName = value ?? string.Empty;
                serverTextEdit.Text = _serverName;
            }
        }

        /// <summary>
        /// Port of the database server.
        /// </summary>
        public int Port
        {
            get
            {
                // Empty or non-numeric text reads back as -1, matching the setter, which clears
                // the box for any negative value. For example, "abc" gives -1 and " 27017 " gives
                // 27017.
                _port = int.TryParse(portTextEdit.Text.Trim(), out _port) ? _port : -1;
                return _port;
            }
            set
            {
                _port = value;
                portTextEdit.Text = _port < 0 ? string.Empty : _port.ToString();
            }
        }

        /// <summary>
        /// The name of the database to connect to.
        /// </summary>
        public string DatabaseName
        {
            get
            {
                // Like the server name, this is reread on every get, so an empty box gives an
                // empty string rather than the constructor's default.
                _databaseName = databaseTextEdit.Text.Trim();
                return _databaseName;
            }
            set
            {
                _databaseName = value ?? string.Empty;
                databaseTextEdit.Text = _databaseName;
            }
        }

        public string GetConnectionString()
        {
            return null;
        }

        /// <summary>
        /// Tries to connect to the database entered by user.
        /// </summary>
        private void TestConnection()
        {
        }

        private void testConnectionSimpleButton_Click(object sender, EventArgs e)
        {
            this.TestConnection();
        }
    }
}
