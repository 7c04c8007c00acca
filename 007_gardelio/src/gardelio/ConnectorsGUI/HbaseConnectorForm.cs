using System;
using System.Windows.Forms;
using gardelio.Forms;

namespace gardelio.ConnectorsGUI
{
    /// <summary>
    /// Helper form to connect to HBase database.
    /// </summary>
    public partial class HbaseConnectorForm : OkCancelForm
    {
        private string _serverName = "127.0.0.1";
        private int _port = 20550;

        /// <summary>
        /// A negative port leaves the port box empty, and a null server name shows as an empty box.
        /// </summary>
        public HbaseConnectorForm(string serverName, int port = -1)
        {
            InitializeComponent();

            this.ServerName = serverName;
            this.Port = port;
        }

        public HbaseConnectorForm()
            : this(string.Empty, -1)
        {
        }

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

        public int Port
        {
            get
            {
                // Empty or non-numeric text reads back as -1, the value the setter shows as an
                // empty box. A typed "-5" still parses and returns -5.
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
        /// Returns the connection string for the database with the given parameters.
        /// </summary>
        /// <returns>The connection string for the database.</returns>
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
