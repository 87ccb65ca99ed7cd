using System.Reflection;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class TransferPaymentSaveTests
    {
        // Transfer Payment, OK: a payment is not transferred until a new customer and location are
        // chosen; once they are, the transfer is posted to them.
        [Fact]
        public void TransferNeedsTheNewCustomerAndLocation()
        {
            var form = (TransferPayment)FormatterServices.GetUninitializedObject(typeof(TransferPayment));
            ModuleRule.Set(form, "ldpTranDate", new NordabexLblDatePickerControl());
            form.TranMasterID = 5;

            using (var server = new ModuleRule.Server())
            {
                Assert.False(Save(form));
                Assert.Empty(server.Calls);

                form.NewCustomerID = 3;
                form.NewLocationID = 7;
                Assert.True(Save(form));
                Assert.Single(server.Calls);
                Assert.StartsWith("IPayment.TransferPayment(5, 3, 7,", server.Calls[0]);
            }
        }

        private static bool Save(TransferPayment form) =>
            (bool)typeof(TransferPayment).GetMethod("Save", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
    }
}
