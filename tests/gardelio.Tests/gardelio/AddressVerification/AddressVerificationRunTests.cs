using System;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using gardelio.AddressVerification;
using gardelio.AddressVerificationGUI;
using gardelio.DataGUI.ItemsSelector;
using gardelio.Matching.Project;
using VelviNex.Transformation;
using Xunit;
using static gardelio.Tests.gardelio.AddressVerification.AddressVerificationTabTests;
using static gardelio.Tests.gardelio.DataProfile.DataProfileTabTests;
using static gardelio.Tests.gardelio.Standardization.StandardizationTabTests;
using static gardelio.Tests.TestEnvironment;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.AddressVerification
{
    /// <summary>
    /// Address verification as the standardization run does it: a source's columns typed as address
    /// parts (set on its columns, as the licensed edition's columns grid sets them; the trial's grid
    /// refuses them), the Standardization tab shown and the project transformed, then the CASS
    /// columns of its transformed table read back.
    /// </summary>
    [Collection("Engine jobs")]
    public class AddressVerificationRunTests
    {
        private const string CustomersCsv =
            "Name,Street,City,State,Zip\n" +
            "Ann Lee,123 Main St.,Springfield,IL,62701\n" +
            "Bob Stone,125 Mian Street,springfield,il,62701\n" +
            "Cid Moss,9 Elm Street,Springfield,IL,62701\n";

        /// <summary>Types the address columns of the source as the address parts they hold.</summary>
        private static void TypeAddressColumns(DataSourceInfo source)
        {
            foreach (var column in new[] { ("Street", TransformationTypes.CassAddress), ("City", TransformationTypes.CassCity),
                ("State", TransformationTypes.CassState), ("Zip", TransformationTypes.CassZip) })
            {
                var transformation = source.ColumnTransformationList.Find(column.Item1);
                transformation.TransformationType = column.Item2;
                transformation.TransformationTypeSource = TransformationTypesSource.UserDefined;
            }
        }

        /// <summary>A project with the customers source, its address columns typed, transformed through the Standardization tab.</summary>
        private static DataSourceInfo Transform(ProjectInfo project, string csv = CustomersCsv)
        {
            var source = Import(project, "customers", csv);
            TypeAddressColumns(source);
            using (Tab(project))
                project.RunTransformation();
            return source;
        }

        [Fact]
        public void ASourcesAddressColumnsComeOutVerifiedInItsTransformedTable()
        {
            UseAddressData(AddressData());
            using (var project = NewProject())
            {
                var source = Transform(project);

                Assert.Equal(new[] { "123 MAIN ST", "125 MAIN ST", "9 ELM ST" }, Values(source, "CASS_Address"));
                Assert.Equal(new[] { "SPRINGFIELD", "SPRINGFIELD", "SPRINGFIELD" }, Values(source, "CASS_City"));
                Assert.Equal(new[] { "1234", "1236", "" }, Values(source, "CASS_Zip4"));
                Assert.Equal(new[] { "627011234-123", "627011236-125", "" }, Values(source, "CASS_MatchKey"));
                Assert.Equal(new[] { "", "", "E3" }, Values(source, "CASS_ErrorCode"));
                Assert.Equal(new[] { "123 Main St.", "125 Mian Street", "9 Elm Street" }, Values(source, "Street"));
            }
        }

        [Fact]
        public void OnlyTheOutputColumnsChosenOnTheTabJoinTheTransformedTableInTheirOrder()
        {
            UseAddressData(AddressData());
            using (var project = NewProject())
            using (var tab = new AddressVerificationSettingsControl())
            {
                tab.ProjectInfo = project;
                tab.AddressVerificationSettings = project.AddressVerificationSettings;
                var selector = Field<ItemsSelectionControl>(tab, "itemsSelectionControl");
                Click(selector, "Remove all");
                var available = Field<ListBoxControl>(selector, "availableListBox");
                foreach (var name in new[] { "CASS_MatchKey", "CASS_Zip4" })
                {
                    available.SelectedIndex = available.FindString(name);
                    Click(selector, "Add");
                }
                tab.Deactivate();

                var source = Transform(project);

                var columns = Enumerable.Range(0, source.TransformedValuesTable.ColumnCount).Select(source.TransformedValuesTable.GetColumnName);
                Assert.Equal(new[] { "CASS_MatchKey", "CASS_Zip4" }, columns.Where(c => c.StartsWith("CASS_")));
                Assert.Equal(new[] { "627011234-123", "627011236-125", "" }, Values(source, "CASS_MatchKey"));
            }
        }

        [Fact]
        public void AnAddressIsFoundByItsCityAndStateWhenItsZipCodeIsNotInTheData()
        {
            UseAddressData(AddressData());
            using (var project = NewProject())
            {
                var source = Transform(project, "Name,Street,City,State,Zip\n" +
                    "Dee Park,400 N. Oak Av,Springfield,IL,\n" +
                    "Eve Fox,400 North Oak Avenue,Springfield,IL,99999\n" +
                    "Fay Hill,400 North Oak Avenue,Shelbyville,IL,\n");

                Assert.Equal(new[] { "62704", "62704", "" }, Values(source, "CASS_Zip"));
                Assert.Equal(new[] { "400 N OAK AVE", "400 N OAK AVE", "400 N OAK AVE" }, Values(source, "CASS_Address"));
                Assert.Equal(new[] { "", "", "E2" }, Values(source, "CASS_ErrorCode"));
            }
        }

        [Fact]
        public void AHouseNumberNotOnTheStreetAndAMissingAddressLineGetTheirErrorCodes()
        {
            UseAddressData(AddressData());
            using (var project = NewProject())
            {
                var source = Transform(project, "Name,Street,City,State,Zip\n" +
                    "Gus Reed,127 Main Street,Springfield,IL,62701\n" +
                    "Hal Ames,,Springfield,IL,62701\n" +
                    "Ivy Cole,123 Maple Street,Springfield,IL,62701\n");

                Assert.Equal(new[] { "E4", "E1", "E3" }, Values(source, "CASS_ErrorCode"));
                Assert.Equal(new[] { "", "", "" }, Values(source, "CASS_MatchKey"));
            }
        }

        [Fact]
        public void WithNoAddressDataFolderTheStandardizationTabSaysTheAddressesAreNotVerified()
        {
            UseAddressData(Path.Combine(TempDir(), "AccuZip"));
            using (var project = NewProject())
            {
                var source = Import(project, "customers", CustomersCsv);
                TypeAddressColumns(source);
                using (var control = Tab(project))
                {
                    Assert.Contains("The addresses are not verified", Field<MemoEdit>(control, "errorMemoEdit").Text);
                    project.RunTransformation();
                }

                Assert.Equal(new[] { "", "", "" }, Values(source, "CASS_Address"));
                Assert.Equal(new[] { "", "", "" }, Values(source, "CASS_ErrorCode"));
            }
        }

        [Fact]
        public void UnderTheTrialLicenceTheStandardizationTabRefusesAnAddressTypeForAColumn()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "customers", CustomersCsv);
                using (var control = Tab(project))
                {
                    var street = Focus(control, "Street");
                    var view = ColumnsView(control);
                    Run(() => Handle(control, "activeColumnsGridView_CellValueChanging",
                            new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(view.FocusedRowHandle, view.Columns[1], "CassAddress")),
                        Answer("OK"));

                    Assert.NotEqual(TransformationTypes.CassAddress, street.TransformationType);
                    Assert.False(source.IsAddressVerificationUsed());
                }
            }
        }

        [Fact]
        public void ASourceWithoutAddressColumnsGetsNoAddressVerificationColumns()
        {
            UseAddressData(AddressData());
            using (var project = NewProject())
            {
                var source = Import(project, "customers", CustomersCsv);
                using (Tab(project))
                    project.RunTransformation();

                Assert.False(source.IsAddressVerificationUsed());
                Assert.DoesNotContain(Enumerable.Range(0, source.TransformedValuesTable.ColumnCount).Select(source.TransformedValuesTable.GetColumnName),
                    c => c.StartsWith("CASS_"));
            }
        }
    }
}
