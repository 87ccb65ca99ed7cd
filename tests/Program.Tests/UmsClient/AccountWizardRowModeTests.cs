using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Forms.Wizards.AccountWizard;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class AccountWizardRowModeTests
    {
        private static T Page<T>() => (T)FormatterServices.GetUninitializedObject(typeof(T));

        // Account wizard address page: a stored address left blank is marked for delete (Mode 3);
        // a second pass over the blank form (Back, then Next) must keep that mark, so the delete
        // still reaches the server.
        [Fact]
        public void BlankStoredAddressStaysMarkedForDeleteOnASecondPass()
        {
            var page = Page<AWAddress>();
            var addresses = new DataTable("CustomerAddress");
            addresses.Columns.Add("AdrsTypeID", typeof(int));
            addresses.Columns.Add("Mode", typeof(int));
            addresses.Rows.Add(1, 2);
            ModuleRule.Set(page, "dtbCustomerAddress", addresses);
            ModuleRule.Set(page, "intAdrsTypeID", 1);
            ModuleRule.Set(page, "ltgCustomerAdrs1", new NordabexLblStrTxtGrp());
            ModuleRule.Set(page, "ltgBuildingNo", new NordabexLblStrTxtGrp());
            ModuleRule.Set(page, "ltgUnitNo", new NordabexLblStrTxtGrp());
            ModuleRule.Set(page, "chkAddressLocation", new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox());

            ModuleRule.Run(page, "SetCurrentAdrs");
            ModuleRule.Run(page, "SetCurrentAdrs");

            Assert.Single(addresses.Rows);
            Assert.Equal(3, addresses.Rows[0]["Mode"]);
        }

        // Account wizard contact page: the primary phone cleared (so marked for delete) no longer
        // counts as the primary phone.
        [Fact]
        public void PhoneMarkedForDeleteIsNotThePrimaryPhone()
        {
            var page = Page<AWContactInfo>();
            var phones = new DataTable("CustomerPhone");
            phones.Columns.Add("PhoneTypeID", typeof(int));
            phones.Columns.Add("IsPrimary", typeof(bool));
            phones.Columns.Add("Mode", typeof(int));
            phones.Rows.Add(1, true, 3);
            phones.Rows.Add(2, false, 2);
            ModuleRule.Set(page, "dtbCustomerPhone", phones);

            var hasPrimary = typeof(AWContactInfo).GetMethod("GetHasPrimaryPhone", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataTable) }, null);

            Assert.False((bool)hasPrimary.Invoke(page, new object[] { phones }));
        }

        // Account wizard contact page: a stored phone left blank twice keeps its delete mark.
        [Fact]
        public void BlankStoredPhoneStaysMarkedForDeleteOnASecondPass()
        {
            var page = Page<AWContactInfo>();
            var phones = new DataTable("CustomerPhone");
            phones.Columns.Add("PhoneTypeID", typeof(int));
            phones.Columns.Add("Mode", typeof(int));
            phones.Rows.Add(1, 2);
            ModuleRule.Set(page, "dtbCustomerPhone", phones);
            ModuleRule.Set(page, "intPhoneTypeID", 1);
            ModuleRule.Set(page, "ltgAreaCode", new NordabexLblStrTxtGrp());
            ModuleRule.Set(page, "ltgPhoneNo", new NordabexLblStrTxtGrp());

            ModuleRule.Run(page, "SetCurrentPhone");
            ModuleRule.Run(page, "SetCurrentPhone");

            Assert.Single(phones.Rows);
            Assert.Equal(3, phones.Rows[0]["Mode"]);
        }
    }
}
