using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using gardelio.ConnectorsGUI.Salesforce;
using gardelio.ConnectorsGUI.Salesforce.Helpers;
using gardelio.Data;
using gardelio.Globalization;
using ServiceProviders.Common;
using ServiceProviders.Salesforce;
using VelviNex.Api.Export;
using VelviNex.Data.Data.Salesforce;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Connectors
{
    [Collection("Data")]
    public class SalesforceExportTests
    {
        private static T Find<T>(Control control, string name) where T : Control => (T)control.Controls.Find(name, true).Single();

        /// <summary>A Salesforce org in a temporary folder: the user ann@example.org (password pw, token TOKEN) and a Contact object.</summary>
        private static string Org()
        {
            var dir = TempDir();
            File.WriteAllText(Path.Combine(dir, "users"), "ann@example.org:pw:TOKEN\n");
            var contact = new DataTable("Contact");
            var id = contact.Columns.Add("Id", typeof(string));
            id.MaxLength = 18;
            id.ReadOnly = true;
            var lastName = contact.Columns.Add("LastName", typeof(string));
            lastName.MaxLength = 80;
            lastName.AllowDBNull = false;
            contact.Columns.Add("Email", typeof(string)).MaxLength = 80;
            new ObjectFolder(dir).Save(contact);
            SalesforceSession.ProductionFolder = dir;
            return dir;
        }

        /// <summary>
        /// Shows the form as a dialog and runs the steps one a tick (after it); each message box
        /// that opens meanwhile is answered with OK and its caption returned.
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

        private static void SignIn(SfConnectorForm form, string token)
        {
            Find<TextEdit>(form, "userNameTextEdit").Text = "ann@example.org";
            Find<TextEdit>(form, "passwordTextEdit").Text = "pw";
            Find<TextEdit>(form, "tokenTextEdit").Text = token;
        }

        [Fact]
        public void SignInIsRefusedWithAWrongTokenAndTakenWithTheRightOne()
        {
            Org();
            using (var form = new SfConnectorForm())
            {
                var stayedOpen = false;
                var captions = RunDialog(form,
                    () => SignIn(form, "WRONG"),
                    Find<SimpleButton>(form, "ok_SimpleButton").PerformClick,
                    () => stayedOpen = form.Visible,
                    () => SignIn(form, "TOKEN"),
                    Find<SimpleButton>(form, "ok_SimpleButton").PerformClick);
                Assert.Equal(new[] { Localizer.PopUps.UnableEstablishConnection.Caption }, captions);
                Assert.True(stayedOpen);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("TOKEN", form.CurrentProfile.SecurityToken);
            }
        }

        [Fact]
        public void TableIsExportedWithAFieldMappingAndTheRefusedRowIsShown()
        {
            var org = Org();
            var people = new OnDriveTable(TempDir(), "people");
            people.AddField("Surname", typeof(string));
            people.AddField("Mail", typeof(string));
            people.AddRecord(new object[] { "Smith", "smith@example.org" });
            people.AddRecord(new object[] { DBNull.Value, "nobody@example.org" });

            string header = null, details = null;
            var profile = new SfUserProfileInfo { UserName = "ann@example.org", Password = "pw", SecurityToken = "TOKEN" };
            using (var reader = new SfHelper(profile))
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        // The mapping form is answered once its grid is filled (when it is shown), a tick later.
                        if (form is SfMappingForm mapping && !"mapped".Equals(form.Tag))
                        {
                            if (Find<GridControl>(mapping, "mappingGridControl").DataSource == null || !"seen".Equals(form.Tag))
                            {
                                if (Find<GridControl>(mapping, "mappingGridControl").DataSource != null)
                                    form.Tag = "seen";
                                continue;
                            }
                            form.Tag = "mapped";
                            form.BeginInvoke((Action)(() =>
                            {
                                // As the user picks a field in each row of the mapping grid.
                                var table = (DataTable)Find<GridControl>(mapping, "mappingGridControl").DataSource;
                                table.Rows[0][1] = "LastName";
                                table.Rows[1][1] = "Email";
                                Find<SimpleButton>(mapping, "ok_SimpleButton").PerformClick();
                            }));
                        }
                        else if (form is SfErrorForm errors)
                        {
                            header = errors.ErrorHeader;
                            details = errors.ErrorDetails;
                            form.DialogResult = DialogResult.OK;
                        }
                    }
                };
                timer.Start();
                Assert.True(DataExportHelper.ExportWithBulkCheck(people, reader, new ExportSettings(SourceDb.SALESFORCE, string.Empty, "Contact", false, false, false)));
            }

            Assert.Equal("Salesforce refused 1 of the 2 rows exported to Contact.", header);
            Assert.Equal("Row 2: The field 'LastName' is required.", details);
            var contact = new ObjectFolder(org).Load("Contact");
            Assert.Equal(new[] { "Smith" }, contact.Rows.Cast<DataRow>().Select(r => r["LastName"]));
            Assert.Equal("smith@example.org", contact.Rows[0]["Email"]);
            Assert.Equal(18, ((string)contact.Rows[0]["Id"]).Length);
        }
    }
}
