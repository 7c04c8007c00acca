/*
 * Lets the user save the current connection string under a name in a per-source-type connection
 * history, list the saved names, delete one, and load one back. The history and the current
 * builder come from the constructors and can be swapped later with SetConnectionStringBuilder.
 * Saving first validates the name, then persists the history at once and rebinds the list box.
 * Loading parses the saved string into a builder from ConnectionStringBuilderFactory and raises
 * ConnectionLoaded so the host can apply it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using gardelio.Connectors;
using gardelio.Data;
using VelviNex.Connectors.Factories;
using gardelio.App;
using gardelio.Properties;

namespace gardelio.ConnectorsGUI.CDataConnectors.Common
{
    public partial class ConnectionListControl : XtraUserControl
    {
        private readonly SourceDb DataSourceType;
        /// <summary>
        /// Assigned only in the two parameterised constructors; the parameterless one leaves it
        /// null.
        /// </summary>
        private readonly ConnectionHistory ConnectionHistory;
        /// <summary>
        /// Its ToString() is what gets stored when saving, so whoever holds this builder decides
        /// what a save captures.
        /// </summary>
        private DbConnectionStringBuilder _connectionStringBuilder;

        public event EventHandler<ConnectionBuilderEventArgs> ConnectionLoaded;
        
        protected void OnConnectionLoaded(DbConnectionStringBuilder connectionStringBuilder)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = ConnectionLoaded;
            if(handler != null)
            {
                handler(this,
                    new ConnectionBuilderEventArgs() { ConnectionStringBuilder = connectionStringBuilder });
            }
        }

        public ConnectionListControl()
        {
            InitializeComponent();
        }

        public ConnectionListControl(SourceDb dataSourceType, string connectionString)
            : this()
        {
            this.DataSourceType = dataSourceType;
            // This overload owns its history: it creates one for the source type and calls Init
            // before any list or save call uses it.
            this.ConnectionHistory = ConnectionHistory.Create(dataSourceType);
            this.ConnectionHistory.Init();
            this._connectionStringBuilder = new DbConnectionStringBuilder { ConnectionString = connectionString };
        }

        public ConnectionListControl(SourceDb dataSourceType, ConnectionHistory connectionHistory, DbConnectionStringBuilder connectionStringBuilder) : this()
        {
            this.DataSourceType = dataSourceType;
            // The caller's history is used as given; Init is not called here.
            this.ConnectionHistory = connectionHistory;
            this._connectionStringBuilder = connectionStringBuilder;
        }

        bool ValidateUserInput()
        {
            bool hasErrors = string.IsNullOrWhiteSpace(connectionNameTextEdit.Text);

            if (hasErrors)
            {
                // The duplicate check below still runs and may overwrite this message on the same
                // editor.
                this.errorProvider.SetError(this.connectionNameTextEdit, Resources.ConnectionListControlEmptyNameMsg, ErrorType.Critical);
            }

            // Names are matched with exact, case-sensitive Equals on the untrimmed text. For
            // example, "Prod" blocks "Prod" but allows "prod" or "Prod ".
            if (this.ConnectionHistory.GetConnectionDescriptionList().Where(c => c.ConnectionName.Equals(this.connectionNameTextEdit.Text)).Count() > 0)
            {
                this.errorProvider.SetError(this.connectionNameTextEdit, Resources.ConnectionListControlNameInUseMsg, ErrorType.Critical);
                hasErrors = true;
            }

            // Returns true only when the name is neither blank nor already used.
            return !hasErrors;
        }

        void SaveConnection()
        {
            ConnectionDescription connectionDescription = this.ConnectionHistory.CreateNewConnectionDescription();
            connectionDescription.ConnectionName = this.connectionNameTextEdit.Text;
            connectionDescription.ConnectionString = _connectionStringBuilder.ToString();
            connectionDescription.DateAdded = DateTime.Now;
            this.ConnectionHistory.Add(connectionDescription);
            // Save runs on every add, so the new entry is persisted without a separate step.
            this.ConnectionHistory.Save();
        }

        void LoadConnection(string connectionName)
        {
            // The loaded string is parsed into the builder type the factory returns for this
            // source type, not into a plain DbConnectionStringBuilder.
            var connectionStringBuilder = ConnectionStringBuilderFactory.Create(this.DataSourceType, Paths.Export, null, false);

            ConnectionDescription connectionDescription =
                this.ConnectionHistory.GetConnectionDescriptionList()
                    .FirstOrDefault(p => p.ConnectionName.Equals(connectionName));

            // An unknown or null name matches nothing, so no event is raised and the click has no
            // visible effect.
            if(connectionDescription != null)
            {
                connectionStringBuilder.ConnectionString = connectionDescription.ConnectionString;
                OnConnectionLoaded(connectionStringBuilder);
            }
        }

        void ShowConnectionList()
        {
            IEnumerable<string> connectionNameList = this.ConnectionHistory.GetConnectionDescriptionList().Select(c => c.ConnectionName);
            // Only the names are bound, in the order the history returns them. Selections are
            // later matched back to entries by name.
            this.lbSavedConnections.DataSource = connectionNameList;
        }

        public void SetConnectionStringBuilder(DbConnectionStringBuilder connectionStringBuilder)
        {
            // Keeps the caller's instance, so later edits to it are reflected in the next save.
            this._connectionStringBuilder = connectionStringBuilder;
        }

        public void SetConnectionStringBuilder(string connectionString)
        {
            this._connectionStringBuilder = new DbConnectionStringBuilder { ConnectionString = connectionString };
        }

        private void saveProfileButton_Click(object sender, EventArgs e)
        {
            if (!this.ValidateUserInput())
            {
                return;
            }
            this.SaveConnection();
            this.ShowConnectionList();
        }

        private void LoadSavedConnectionButon_Click(object sender, EventArgs e)
        {
            // With no selection this yields null, which LoadConnection ignores.
            string connectionDescn = this.lbSavedConnections.SelectedItem?.ToString();
            LoadConnection(connectionDescn);
        }

        private void DeleteSavedConnectionButton_Click(object sender, EventArgs e)
        {
            var connectionList = this.ConnectionHistory.GetConnectionDescriptionList()
                .Where(p => p.ConnectionName.Equals(this.lbSavedConnections.SelectedItem)).ToList();
            // Deletes only when exactly one entry has the selected name. Zero matches, for example
            // no selection, or several matches leave the history untouched.
            if (connectionList.Count() == 1)
            {
                this.ConnectionHistory.Remove(connectionList.First());
                this.ConnectionHistory.Save();
                this.ShowConnectionList();
            }
        }

        private void ConnectionListControl_Load(object sender, EventArgs e)
        {
            this.ShowConnectionList();
        }

        private void profileNameTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Any edit to the name after a failed validation clears every error shown by the
            // provider.
            if (!string.IsNullOrEmpty(this.errorProvider.GetError(this.connectionNameTextEdit)))
            {
                this.errorProvider.ClearErrors();
            }
        }

        private void lbSavedConnections_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Loading happens only on a true double click, checked here through the click count.
            if (e.Clicks == 2)
            {
                string connectionDescn = this.lbSavedConnections.SelectedItem?.ToString();
                LoadConnection(connectionDescn);
            }
        }

        private void connectionNameTextEdit_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter runs the same validate, save and refresh sequence as the save button.
            if(e.KeyData == Keys.Return)
            {
                if (!ValidateUserInput())
                {
                    return;
                }
                SaveConnection();
                ShowConnectionList();
            }
        }
    }
}
