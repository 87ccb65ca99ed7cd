/*
 * Checks that saving a company address writes the picked state's ID, abbreviation and name into
 * the address row. The test builds state and country lists as DataTables and an address row that
 * already holds Pennsylvania (39). The form is created without running its constructor, so its
 * private combo and text groups and its data set are filled in by reflection. The private AddEdit
 * is then invoked on the address table. The state combo is set to Ohio (36), so the assertions
 * pass only if the row's state values come from the current pick and not from what the row held
 * before.
 */
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class CompanyAddressTests
    {
        /// <summary>
        /// Instance plus non-public, used for every reflection lookup of the form's private fields
        /// and of AddEdit.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // Saving a company's address (Setup Company Address) with a state picked from the list:
        // the row keeps the state's abbreviation as shown and its real name from the state list.
        [Fact]
        public void SavedAddressKeepsTheStateNameAndAbbreviation()
        {
            // Two states let the pick (36, Ohio) differ from the state already stored in the row
            // (39, Pennsylvania), so a stale value would fail the assertions.
            var states = new DataTable("CountryState");
            states.Columns.Add("StateID", typeof(int));
            states.Columns.Add("StateAbv", typeof(string));
            states.Columns.Add("StateName", typeof(string));
            states.Columns.Add("CountryID", typeof(int));
            states.Columns.Add("CountryAbv", typeof(string));
            states.Columns.Add("CountryName", typeof(string));
            states.Rows.Add(36, "OH", "Ohio", 1, "US", "United States");
            states.Rows.Add(39, "PA", "Pennsylvania", 1, "US", "United States");
            var countries = new DataTable("Country");
            countries.Columns.Add("CountryID", typeof(int));
            countries.Columns.Add("CountryAbv", typeof(string));
            countries.Rows.Add(1, "US");
            // Only the state table goes into the data set handed to dsCompanyInfo; the country
            // table is bound straight to the country combo.
            var info = new DataSet();
            info.Tables.Add(states);

            var address = new DataTable("CompanyAddress");
            foreach (var name in new[] { "CountryID", "StateID", "CountyID", "UserAltered", "Mode" })
                address.Columns.Add(name, typeof(int));
            foreach (var name in new[] { "CountryAbv", "CountryName", "StateName", "StateAbv", "CountyName", "CompanyAdrs1", "CompanyAdrs2", "CompanyAdrs3", "CompanyCity", "CompanyZip" })
                address.Columns.Add(name, typeof(string));
            address.Columns.Add("DateAltered", typeof(System.DateTime));
            // Values fill columns in the order they were added: CountryID 1, StateID 39, CountyID
            // null, UserAltered 0, Mode 0, then US, United States, Pennsylvania, PA; the remaining
            // columns stay empty.
            address.Rows.Add(1, 39, null, 0, 0, "US", "United States", "Pennsylvania", "PA");

            // Controls placed on a Form share its BindingContext, which the bound combos need
            // before a SelectedValue can be set.
            using (var host = new Form())
            {
                // GetUninitializedObject skips the constructor and designer code, so every field
                // AddEdit uses is assigned by hand below.
                var form = (SetupCompanyAddress)FormatterServices.GetUninitializedObject(typeof(SetupCompanyAddress));
                var country = new NordabexLblComboGrp();
                var state = new NordabexLblComboGrp();
                host.Controls.AddRange(new Control[] { country, state });
                country.Bind(countries, "CountryAbv", "CountryID");
                country.ComboBoxSelectedValue = 1;
                state.Bind(states, "StateAbv", "StateID");
                state.ComboBoxSelectedValue = 36;
                typeof(SetupCompanyAddress).GetField("lcgCountryID", Private).SetValue(form, country);
                typeof(SetupCompanyAddress).GetField("lcgStateID", Private).SetValue(form, state);
                // The county group gets no data source.
                typeof(SetupCompanyAddress).GetField("lcgCountyID", Private).SetValue(form, new NordabexLblComboGrp());
                foreach (var name in new[] { "ltgCompanyAdrs1", "ltgCompanyAdrs2", "ltgCompanyAdrs3", "ltgCompanyCity", "ltgCompanyZip" })
                    typeof(SetupCompanyAddress).GetField(name, Private).SetValue(form, new NordabexLblStrTxtGrp());
                typeof(SetupCompanyAddress).GetField("dsCompanyInfo", Private).SetValue(form, info);

                // AddEdit receives the whole address table; the assertions then read its first and
                // only row.
                typeof(SetupCompanyAddress).GetMethod("AddEdit", Private).Invoke(form, new object[] { address });

                Assert.Equal(36, address.Rows[0]["StateID"]);
                Assert.Equal("Ohio", address.Rows[0]["StateName"]);
                Assert.Equal("OH", address.Rows[0]["StateAbv"]);
            }
        }
    }
}
