/*
 * Teradata version of a connector dialog. It builds a provider connection string from the form's
 * server, user, password, optional port and database fields, and tests it by opening and closing a
 * TdConnection. After a successful test it fills the database combo box from DBC.DATABASES rows
 * the user names or created.
 */
using gardelio.Data;
using gardelio.Data.AdoNetClients.DB;
using gardelio.ErrorHandler;
using gardelio.Globalization;
using DevExpress.XtraEditors;
using System;
using System.Data.Common;
using Teradata.Client.Provider;

namespace VelviNex.Connectors
{
public class TeradataConnectionForm : MySqlConnectorForm
{
    public TeradataConnectionForm()
    {
        Text = "Teradata";
    }

    public override String ConnectionString
    {
        get
        {
            String builder = String.Format("Data Source={0};User ID={1};Password={2};", ServerName, UserName, Password);
            // When Port equals UInt32.MaxValue the Port Number key is left out.
            if (Port != UInt32.MaxValue)
            {
                builder += String.Format("Port Number = {0};", Port);
            }
            // A blank or whitespace-only name leaves out the Database key.
            if (!String.IsNullOrEmpty(DatabaseName.Trim()))
            {
                builder += String.Format("Database = {0};", DatabaseName);
            }
            return builder;
        }
    }

    protected override Boolean testConnection()
    {
        var result = false;
        // If checkServer fails, no connection is attempted and false is returned.
        if (checkServer())
        {
            try
            {
                DbConnection con = new TdConnection(ConnectionString);
                con.Open();
                con.Close();
                result = true;
            }
            catch (Exception ex)
            {
                ErrorHandlerForm.Exception = ex;
                XtraMessageBox.Show(Localizer.PopUps.UnableEstablishConnection.Text, Localizer.PopUps.UnableEstablishConnection.Caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        return result;
    }

    protected override void populateDatabases()
    {
        if (testConnection())
        {
            IReader reader = new TeradataClient(new TdConnectionStringBuilder(ConnectionString));
            // A null name becomes empty. Doubling quotes keeps an apostrophe inside the SQL
            // literal, so O'Neil becomes O''Neil.
            String safeUserName = (UserName ?? String.Empty).Replace("'", "''");
            String sql = String.Format("SELECT * FROM DBC.DATABASES where DatabaseName='{0}' OR CreatorName='{0}';", safeUserName);
            reader.ExecuteReader(sql, true);

            // The list is cleared first so repeated calls do not stack duplicates; only each row's
            // first column is added.
            databaseComboBoxEdit.Properties.Items.Clear();
            while (reader.Read())
            {
                databaseComboBoxEdit.Properties.Items.Add(reader.Value(0));
            }
            databaseComboBoxEdit.ShowPopup();
        }
    }
}
}
