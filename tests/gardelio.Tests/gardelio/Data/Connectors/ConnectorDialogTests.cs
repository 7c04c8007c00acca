using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.Data;
using gardelio.Globalization;
using IBM.Data.DB2;
using Oracle.ManagedDataAccess.Client;
using System.Data.Odbc;
using VelviNex.Connectors;
using Xunit;

namespace gardelio.Tests.gardelio.Data.Connectors
{
    [Collection("Data")]
    public class ConnectorDialogTests
    {
        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Answers every message box that opens while action runs with OK and returns their captions.</summary>
        internal static List<string> AnsweringMessageBoxes(Form form, Action action)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && f.Modal).ToList())
                    {
                        captions.Add(box.Text);
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        /// <summary>Fills the dialog's server, user and password as a user types them.</summary>
        internal static void TypeConnection(MySqlConnectorForm form, string password)
        {
            Find<TextEdit>(form, "serverTextEdit").Text = DbServers.Host;
            Find<TextEdit>(form, "userNameTextEdit").Text = DbServers.User;
            Find<TextEdit>(form, "passwordTextEdit").Text = password;
        }

        [Fact]
        public void MariaDbDialogListsTheDatabasesAndGivesTheReaderItsTables()
        {
            using (var form = new MySqlConnectorForm())
            {
                form.Show();
                TypeConnection(form, DbServers.Password);

                // The database list opens from the list's drop-down button.
                var databases = Find<ComboBoxEdit>(form, "databaseComboBoxEdit");
                typeof(MySqlConnectorForm).GetMethod("databaseComboBoxEdit_ButtonPressed", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { databases, null });
                Assert.Contains(DbServers.Database, databases.Properties.Items.Cast<object>());
                databases.EditValue = DbServers.Database;

                Find<SimpleButton>(form, "ok_SimpleButton").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);

                // As IReaderHelper2.GetReader builds the reader from the dialog.
                var name = DbServers.NewTableName("dialog");
                DbServers.OnMariaDb("CREATE TABLE " + name + " (id INT)");
                try
                {
                    using (var reader = new MysqlDbHelper(form.ConnectionString))
                        Assert.Contains(reader.GetTables().Rows.Cast<DataRow>(), r => (string)r[TableListColumns.Name] == name);
                }
                finally
                {
                    DbServers.OnMariaDb("DROP TABLE " + name);
                }
            }
        }

        [Fact]
        public void ConnectionTakenInTheDialogIsOfferedAgainByTheNextOne()
        {
            using (var form = new MySqlConnectorForm())
            {
                form.Show();
                TypeConnection(form, DbServers.Password);
                Find<ComboBoxEdit>(form, "databaseComboBoxEdit").Text = DbServers.Database;
                Find<SimpleButton>(form, "ok_SimpleButton").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (var form = new MySqlConnectorForm())
            {
                form.Show();
                var saved = Find<ComboBoxEdit>(form, "savedConnectionsComboBoxEdit");
                var name = DbServers.User + "@" + DbServers.Host + "/" + DbServers.Database;
                Assert.Equal(1, saved.Properties.Items.Cast<string>().Count(n => n == name));
                saved.SelectedItem = name;
                Assert.Equal(DbServers.Host, form.ServerName);
                Assert.Equal(DbServers.Password, form.Password);
                Assert.Equal(DbServers.Database, form.DatabaseName);
            }
        }

        [Fact]
        public void WrongPasswordIsReportedAndTheDialogStaysOpen()
        {
            using (var form = new MySqlConnectorForm())
            {
                form.Show();
                TypeConnection(form, "wrong");
                var captions = AnsweringMessageBoxes(form, () => Find<SimpleButton>(form, "ok_SimpleButton").PerformClick());
                Assert.Equal(new[] { Localizer.PopUps.UnableEstablishConnection.Caption }, captions);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void Db2DialogBuildsItsConnectionStringAndReportsThatNoServerAnswers()
        {
            using (var form = new Db2ConnectorForm())
            {
                form.Show();
                Find<TextEdit>(form, "serverTextEdit").Text = "localhost:1";
                Find<TextEdit>(form, "userNameTextEdit").Text = "db2inst1";
                Find<TextEdit>(form, "passwordTextEdit").Text = "p;w";

                // No database: the dialog asks for one.
                var captions = AnsweringMessageBoxes(form, () => Find<SimpleButton>(form, "ok_SimpleButton").PerformClick());
                Assert.Single(captions);
                Assert.Equal(DialogResult.None, form.DialogResult);

                Find<TextEdit>(form, "databaseTextEdit").Text = "sample";
                var built = new DB2ConnectionStringBuilder(form.ConnectionString);
                Assert.Equal(new[] { "localhost:1", "sample", "db2inst1", "p;w" }, new[] { built.Server, built.Database, built.UserID, built.Password });

                captions = AnsweringMessageBoxes(form, () => Find<SimpleButton>(form, "ok_SimpleButton").PerformClick());
                Assert.Equal(new[] { Localizer.PopUps.UnableEstablishConnection.Caption }, captions);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void OracleDialogGivesAConnectionStringOnlyWithServerAndUser()
        {
            using (var form = new OracleConnectorForm())
            {
                form.Show();
                string connectionString = null;
                var captions = AnsweringMessageBoxes(form, () => Assert.False(form.TryGetConnectionString(out connectionString)));
                Assert.Single(captions);
                Assert.Null(connectionString);

                Find<TextEdit>(form, "serverTextEdit").Text = "dbhost:1521/orcl";
                Find<TextEdit>(form, "userNameTextEdit").Text = "scott";
                Find<TextEdit>(form, "passwordTextEdit").Text = "tiger";
                Assert.True(form.TryGetConnectionString(out connectionString));
                var built = new OracleConnectionStringBuilder(connectionString);
                Assert.Equal(new[] { "dbhost:1521/orcl", "scott", "tiger" }, new[] { built.DataSource, built.UserID, built.Password });
                // The schema IReaderHelper2.GetReader reads tables from.
                Assert.Equal("scott", form.UserName);
            }
        }

        [Fact]
        public void OdbcDialogJoinsTheDataSourceNameOrTheDriversSettingsWithTheLogin()
        {
#pragma warning disable 618
            using (var form = new OdbcVisualConnectionStringBuilder())
#pragma warning restore 618
            {
                form.Show();
                Find<ComboBoxEdit>(form, "dataSourceComboBoxEdit").Text = "Sales";
                Find<TextEdit>(form, "userNameTextEdit").Text = "ann";
                Find<TextEdit>(form, "passwordTextEdit").Text = "secret";
                var built = new OdbcConnectionStringBuilder(form.ConnectionString);
                Assert.Equal(new object[] { "Sales", "ann", "secret" }, new[] { built.Dsn, built["UID"], built["PWD"] });

                Find<ComboBoxEdit>(form, "dataSourceComboBoxEdit").Text = "";
                Find<TextEdit>(form, "settingsTextEdit").Text = "Driver={MariaDB};Server=localhost";
                built = new OdbcConnectionStringBuilder(form.ConnectionString);
                Assert.Equal(new object[] { "{MariaDB}", "localhost", "ann" }, new[] { built.Driver, built["Server"], built["UID"] });

                // Nothing to connect through: the dialog says so and stays open.
                Find<TextEdit>(form, "settingsTextEdit").Text = "";
                var captions = AnsweringMessageBoxes(form, () => Find<SimpleButton>(form, "ok_SimpleButton").PerformClick());
                Assert.Single(captions);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }
    }
}
