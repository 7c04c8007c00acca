using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.ConnectorsGUI.CDataConnectors.CRM;
using gardelio.Data;
using gardelio.Data.AdoNetClients;
using ServiceProviders.Common;
using ServiceProviders.Crm;
using VelviNex.Api.Export;
using VelviNex.Connectors.Data.Compatibility.Readers;
using VelviNex.Connectors.Factories;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Connectors
{
    [Collection("Data")]
    public class ServiceConnectorTests
    {
        /// <summary>A service folder that admits ann (password secret) and holds Accounts: Acme (120 employees) and Globex.</summary>
        private static string Service()
        {
            var dir = TempDir();
            File.WriteAllText(Path.Combine(dir, "users"), "ann:secret\n");
            var accounts = new DataTable("Accounts");
            accounts.Columns.Add("Name", typeof(string)).MaxLength = 40;
            accounts.Columns.Add("Employees", typeof(int));
            accounts.Rows.Add("Acme", 120);
            accounts.Rows.Add("Globex", DBNull.Value);
            new ObjectFolder(dir).Save(accounts);
            return dir;
        }

        /// <summary>The builder the connector form edits for the type, filled as a user fills it.</summary>
        private static System.Data.Common.DbConnectionStringBuilder Settings(SourceDb sourceDb, string url, string password)
        {
            var builder = (ServiceConnectionStringBuilder)ConnectionStringBuilderFactory.Create(sourceDb, null, null, false);
            builder.Url = url;
            builder.User = "ann";
            builder.Password = password;
            return builder;
        }

        private static List<object[]> ReadAll(IReader reader)
        {
            var rows = new List<object[]>();
            while (reader.Read())
                rows.Add(Enumerable.Range(0, reader.FieldCount).Select(reader.Value).ToArray());
            return rows;
        }

        private static OnDriveTable NewAccounts()
        {
            var table = new OnDriveTable(TempDir(), "accounts");
            table.AddField("Name", typeof(string));
            table.AddField("Employees", typeof(int));
            table.AddRecord(new object[] { "Initech", 12 });
            table.AddRecord(new object[] { "Hooli", DBNull.Value });
            return table;
        }

        [Fact]
        public void ServiceObjectIsListedAndReadThroughTheClientTheConnectorBuilds()
        {
            var dir = Service();
            using (var reader = ClientFactory.Create(SourceDb.SugarCrm, Settings(SourceDb.SugarCrm, dir, "secret")))
            {
                reader.TestConnection();
                Assert.Equal(new[] { "Accounts" }, reader.GetTables().Rows.Cast<DataRow>().Select(r => (string)r[TableListColumns.Name]));

                // As the import picks a table and reads it.
                var configuration = reader.GetConfiguration();
                configuration.TableName = "Accounts";
                reader.ReadTable(configuration, true);
                Assert.Equal(new[] { "Name", "Employees" }, reader.Fields.Select(f => f.Name));
                Assert.Equal(new[] { typeof(string), typeof(int) }, reader.Fields.Select(f => f.Type));
                Assert.Equal(new[] { new object[] { "Acme", 120 }, new object[] { "Globex", DBNull.Value } }, ReadAll(reader));

                // A saved configuration opens the same object again.
                using (var saved = new SugarCrmCompatibilityReader())
                {
                    saved.ReadTable(reader.GetConfiguration(), true);
                    Assert.Equal("SUGARCRM", saved.TypeIdentification);
                    Assert.Equal(2, ReadAll(saved).Count);
                }
            }
        }

        [Fact]
        public void WrongPasswordOrAddressIsRefused()
        {
            var dir = Service();
            using (var reader = ClientFactory.Create(SourceDb.Hubspot, Settings(SourceDb.Hubspot, dir, "wrong")))
            {
                Assert.Contains("password", Assert.Throws<ServiceException>(() => reader.TestConnection()).Message);
                reader.Connect(out var error);
                Assert.NotEmpty(error);
            }
            using (var reader = ClientFactory.Create(SourceDb.Hubspot, Settings(SourceDb.Hubspot, Path.Combine(dir, "missing"), "secret")))
                Assert.Contains("cannot be reached", Assert.Throws<ServiceException>(() => reader.TestConnection()).Message);
        }

        [Fact]
        public void TableIsExportedToANewObjectAndReadBack()
        {
            var dir = Service();
            using (var reader = ClientFactory.Create(SourceDb.ZohoCrm, Settings(SourceDb.ZohoCrm, dir, "secret")))
            {
                using (var accounts = NewAccounts())
                    Assert.True(DataExportHelper.ExportWithBulkCheck(accounts, reader, new ExportSettings(SourceDb.ZohoCrm, string.Empty, "Prospects", false, false, false)));
                var configuration = reader.GetConfiguration();
                configuration.TableName = "Prospects";
                reader.ReadTable(configuration, true);
                Assert.Equal(new[] { new object[] { "Initech", 12 }, new object[] { "Hooli", DBNull.Value } }, ReadAll(reader));
            }
        }

        /// <summary>Runs the export, typing phrase into the confirmation dialog and answering any message with OK; returns the messages' captions.</summary>
        private static List<string> ExportConfirmingWith(string phrase, Func<bool> export, out bool exported)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        if (form is CRMConfirmExportForm confirm)
                        {
                            ((TextEdit)confirm.Controls.Find("confirmExportTextEdit", true).Single()).Text = phrase;
                            ((SimpleButton)confirm.Controls.Find("ok_SimpleButton", true).Single()).PerformClick();
                        }
                        else
                        {
                            captions.Add(form.Text);
                            form.DialogResult = DialogResult.OK;
                        }
                    }
                };
                timer.Start();
                exported = export();
            }
            return captions;
        }

        [Fact]
        public void DynamicsCrmExportGoesOnlyOnceItsPhraseIsTyped()
        {
            var dir = Service();
            using (var reader = ClientFactory.Create(SourceDb.DynamicsCrm, Settings(SourceDb.DynamicsCrm, dir, "secret")))
            using (var accounts = NewAccounts())
            {
                var settings = new ExportSettings(SourceDb.DynamicsCrm, string.Empty, "Accounts", false, false, false);

                var captions = ExportConfirmingWith("confirm it", () => DataExportHelper.ExportWithBulkCheck(accounts, reader, settings), out var exported);
                Assert.False(exported);
                Assert.Equal(new[] { "Export to Dynamics CRM" }, captions);

                ExportConfirmingWith(" confirm ", () => DataExportHelper.ExportWithBulkCheck(accounts, reader, settings), out exported);
                Assert.True(exported);

                // The entity is kept and the rows are added to it.
                reader.ReadTable(new ReaderConfiguration { ConfigurationString = reader.GetConfiguration().ConfigurationString, TableName = "Accounts" }, true);
                Assert.Equal(new object[] { "Acme", "Globex", "Initech", "Hooli" }, ReadAll(reader).Select(r => r[0]));
            }
        }

        [Fact]
        public void DynamicsCrmExportMakesNoEntity()
        {
            var dir = Service();
            using (var reader = ClientFactory.Create(SourceDb.DynamicsCrm, Settings(SourceDb.DynamicsCrm, dir, "secret")))
            using (var accounts = NewAccounts())
            {
                var settings = new ExportSettings(SourceDb.DynamicsCrm, string.Empty, "Leads", false, false, false);
                bool exported = true;
                Assert.Throws<InvalidOperationException>(() =>
                    ExportConfirmingWith("CONFIRM", () => DataExportHelper.ExportWithBulkCheck(accounts, reader, settings), out exported));
                Assert.Null(new ObjectFolder(dir).Find("Leads"));
            }
        }
    }
}
