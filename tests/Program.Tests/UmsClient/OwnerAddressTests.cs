using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class OwnerAddressTests
    {
        // The owner's address with a required county: the blank county entry (-1) is no county,
        // so the address is incomplete.
        [Fact]
        public void BlankCountyEntryFailsARequiredCounty()
        {
            var owner = (OwnerControl)FormatterServices.GetUninitializedObject(typeof(OwnerControl));
            typeof(OwnerControl).GetField("blnRequireCounty", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, true);
            var address = new DataTable();
            foreach (var name in new[] { "CareOf", "CustomerAdrs1", "CustomerAdrs2", "CustomerAdrs3", "CustomerAdrs4", "CustomerCity" })
                address.Columns.Add(name, typeof(string));
            address.Columns.Add("IsPrimary", typeof(bool));
            foreach (var name in new[] { "CountyID", "StateID", "CountryID" })
                address.Columns.Add(name, typeof(int));
            var row = address.Rows.Add("", "1 Main St", "", "", "", "Springfield", true, 7, 3, 1);
            var isValid = typeof(OwnerControl).GetMethod("IsValidAddressOwner", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.True((bool)isValid.Invoke(owner, new object[] { row }));
            // -1 is the blank county entry.
            row["CountyID"] = -1;
            Assert.False((bool)isValid.Invoke(owner, new object[] { row }));
        }
    }
}
