using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using gardelio.ConnectorsGUI.CDataConnectors.Common;
using gardelio.Data;
using gardelio.Data.AdoNetClients;
using gardelio.Globalization;
using gardelio.Tests.gardelio.Data.Connectors;
using ServiceProviders.Common;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Connectors
{
    [Collection("Data")]
    public class ConnectorFormTests
    {
        private static T Find<T>(Control control, string name) where T : Control => (T)control.Controls.Find(name, true).Single();

        /// <summary>A service folder that admits ann (password secret) and holds a Contacts object.</summary>
        private static string Service()
        {
            var dir = TempDir();
            File.WriteAllText(Path.Combine(dir, "users"), "ann:secret\n");
            var contacts = new DataTable("Contacts");
            contacts.Columns.Add("Email", typeof(string));
            contacts.Rows.Add("ann@example.org");
            new ObjectFolder(dir).Save(contacts);
            return dir;
        }

        /// <summary>The rows the settings tab's grid shows.</summary>
        private static List<GridItem> Rows(ConnectorForm form)
        {
            var grid = (PropertyGrid)Find<PropertyGridControl>(form, "simpleSettingsPropertyGridControl");
            var root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            var rows = new List<GridItem>();
            void Add(GridItem item)
            {
                foreach (GridItem child in item.GridItems)
                {
                    if (child.GridItemType == GridItemType.Property)
                        rows.Add(child);
                    Add(child);
                }
            }
            Add(root);
            return rows;
        }

        /// <summary>Enters a value in a row of the settings tab, as the grid's editor does.</summary>
        private static void Type(ConnectorForm form, string name, string value)
        {
            var grid = (PropertyGrid)Find<PropertyGridControl>(form, "simpleSettingsPropertyGridControl");
            Rows(form).Single(r => r.Label == name).PropertyDescriptor.SetValue(grid.SelectedObject, value);
            grid.Refresh();
        }

        /// <summary>
        /// Shows the form as a dialog and runs the steps one a tick; each message box that opens
        /// meanwhile is answered with OK and its caption returned. The form is cancelled after the
        /// last step when it is still open.
        /// </summary>
        private static List<string> RunDialog(Form form, params Action[] steps)
        {
            var captions = new List<string>();
            var next = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var boxes = Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && f.Modal).ToList();
                    foreach (var box in boxes)
                    {
                        captions.Add(box.Text);
                        box.DialogResult = DialogResult.OK;
                    }
                    if (boxes.Count > 0)
                        return;
                    // Run after the tick, so a message box a step opens is answered by the next tick.
                    if (next < steps.Length)
                        form.BeginInvoke(steps[next++]);
                    else if (form.Visible)
                        form.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                form.ShowDialog();
            }
            return captions;
        }

        private static ConnectionListControl SavedConnections(ConnectorForm form)
        {
            return (ConnectionListControl)((Control)Find<DropDownButton>(form, "connectionsDropDownButton").DropDownControl).Controls[0];
        }

        /// <summary>
        /// Runs a handler of the saved-connections list, as its drop-down's button or opening does
        /// (the drop-down itself is not opened: under Mono it takes the mouse and stops the test's timer).
        /// </summary>
        private static void Handle(ConnectionListControl saved, string handler)
        {
            typeof(ConnectionListControl).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(saved, new object[] { saved, EventArgs.Empty });
        }

        [Fact]
        public void ServiceSettingsAreTestedSavedAndPickedAgain()
        {
            var dir = Service();
            var name = "crm " + Guid.NewGuid().ToString("N");
            using (var form = new ConnectorForm(SourceDb.SugarCrm))
            {
                List<string> shown = null;
                var test = Find<SimpleButton>(form, "testSimpleButton");
                var saved = SavedConnections(form);
                var captions = RunDialog(form,
                    () => shown = Rows(form).Select(r => r.Label).OrderBy(l => l).ToList(),
                    () =>
                    {
                        Type(form, "Url", dir);
                        Type(form, "User", "ann");
                        Type(form, "Password", "wrong");
                    },
                    test.PerformClick,
                    () => Type(form, "Password", "secret"),
                    test.PerformClick,
                    () =>
                    {
                        Find<TextEdit>(saved, "connectionNameTextEdit").Text = name;
                        Handle(saved, "saveProfileButton_Click");
                    },
                    Find<SimpleButton>(form, "ok_SimpleButton").PerformClick);
                Assert.Equal(new[] { "Password", "Url", "User" }, shown);
                Assert.Equal(new[] { Localizer.PopUps.UnableEstablishConnection.Caption, Properties.Resources.ConnectorFormTestConnectionCaption }, captions);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            using (var form = new ConnectorForm(SourceDb.SugarCrm))
            {
                var saved = SavedConnections(form);
                var list = Find<ListBoxControl>(saved, "lbSavedConnections");
                List<string> names = null;
                RunDialog(form,
                    () =>
                    {
                        Handle(saved, "ConnectionListControl_Load");
                        names = list.Items.Cast<object>().Select(i => i.ToString()).ToList();
                        list.SelectedItem = list.Items.Cast<object>().FirstOrDefault(i => i.ToString() == name);
                        Handle(saved, "LoadSavedConnectionButon_Click");
                    },
                    Find<SimpleButton>(form, "ok_SimpleButton").PerformClick);
                Assert.Contains(name, names);
                Assert.Equal(dir, form.ConnectionStringBuilder["Url"]);
                Assert.Equal(DialogResult.OK, form.DialogResult);

                // As IReaderHelper2.GetReader builds the reader from the form.
                using (var reader = ClientFactory.Create(SourceDb.SugarCrm, form.ConnectionStringBuilder))
                    Assert.Equal(new[] { "Contacts" }, reader.GetTables().Rows.Cast<DataRow>().Select(r => (string)r[TableListColumns.Name]));
            }
        }

        [Fact]
        public void DatabaseSettingsKeepTheirShortListAfterAFailedTest()
        {
            using (var form = new ConnectorForm(SourceDb.PostgreSql))
            {
                List<string> shown = null;
                var test = Find<SimpleButton>(form, "testSimpleButton");
                var captions = RunDialog(form,
                    () =>
                    {
                        Type(form, "Host", DbServers.Host);
                        Type(form, "Database", DbServers.Database);
                        Type(form, "Username", DbServers.User);
                        Type(form, "Password", "wrong");
                    },
                    test.PerformClick,
                    () => shown = Rows(form).Select(r => r.Label).ToList(),
                    () => Type(form, "Password", DbServers.Password),
                    test.PerformClick);
                Assert.Equal(new[] { "Database", "Host", "Password", "Port", "Username" }, shown);
                Assert.Equal(new[] { Localizer.PopUps.UnableEstablishConnection.Caption, Properties.Resources.ConnectorFormTestConnectionCaption }, captions);
            }
        }

        [Fact]
        public void ExportSettingsWithoutTheServiceAddressKeepTheFormOpen()
        {
            using (var form = new ConnectorForm(SourceDb.DynamicsCrm, "Accounts", true))
            {
                var stayedOpen = false;
                var captions = RunDialog(form,
                    () => Type(form, "User", "ann"),
                    () => Find<SimpleButton>(form, "ok_SimpleButton").PerformClick(),
                    () => stayedOpen = form.Visible);
                Assert.Equal(new[] { Properties.Resources.WarningPopupCptn }, captions);
                Assert.True(stayedOpen);
            }
        }
    }
}
