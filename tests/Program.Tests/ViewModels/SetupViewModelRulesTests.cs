/*
 * Checks rules that setup and billing view models keep over the models they wrap. Each test builds
 * a plain model, wraps it in its view model, and changes properties as a screen would. It then
 * reads back either the wrapped model or the view model's string indexer. The indexer returns
 * error text for a named property, or an empty string when that property has no error. The tests
 * share no state.
 */
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Billing;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Models.Transactions;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class SetupViewModelRulesTests
    {
        [Fact]
        public void ReselectingNsfPayMethodsLeavesOnlyTheNewSelectionOnTheFee()
        {
            var first = new PayMethodDetail { AmountTendered = 10m };
            var second = new PayMethodDetail { AmountTendered = 25m };
            var fee = new NsfFee { NsfPayMethodDetails = new ModelCollection<PayMethodDetail>() };
            fee.NsfPayMethodDetails.Add(first);
            var vm = new NsfFeeViewModel(fee);

            // As the Edit NSF screen takes the pay methods chosen in its dialog.
            vm.NsfPayMethodDetails.Clear();
            vm.NsfPayMethodDetails.AddRange(new[] { new PayMethodDetailViewModel(second) });

            // Clearing and refilling the view-model collection must reach the fee's own list. Only
            // the second detail is left there, and the total follows it: 25, not 10 plus 25.
            Assert.Equal(new[] { second }, fee.NsfPayMethodDetails);
            Assert.Equal(25m, vm.TotalAmountTendered);
        }

        [Fact]
        public void ChangingTheRelayClientPasswordNeedsANewPasswordButEditingDoesNot()
        {
            var vm = new RelayClientCredentialsViewModel(new RelayClientCredentials())
            {
                UserName = "client",
                Password = "password1",
                EmailAddress = "client@example.com",
                CredentialsEditType = CredentialsEditType.ChangePassword
            };

            // NewPassword is never set, so in ChangePassword mode the indexer must report an error
            // for it, and switching the same instance to Edit must clear that error.
            Assert.NotEqual(string.Empty, vm["NewPassword"]);

            vm.CredentialsEditType = CredentialsEditType.Edit;
            Assert.Equal(string.Empty, vm["NewPassword"]);
        }

        [Fact]
        public void ARequiredCustomFieldWithNoValueIsNotValid()
        {
            var value = new CustomFieldValue
            {
                CustomFieldDetails = new CustomFieldDetails { CustomFieldRequired = true }
            };
            var vm = new CustomFieldValuesViewModel(value);

            Assert.Null(vm.CustomFieldValue);
            // The required flag comes from the nested details, and with no value given the view
            // model stays invalid until any text is set.
            Assert.False(vm.IsValidValue);

            vm.CustomFieldValue = "A";
            Assert.True(vm.IsValidValue);
        }

        [Fact]
        public void ClearedDepositApplicationMethodAsksForAMethod()
        {
            var model = new FinalDepositApplication();
            model.FinalMethod.DepositApplicationMethodID = (int)DepositApplicationMethodType.Transfer;
            var vm = new FinalDepositApplicationViewModel(model);

            // Removing the method must reset the ID to 0 and turn off the transfer option that was
            // on before, and the indexer must ask for the missing choice.
            vm.FinalMethod = null;

            Assert.Equal(0, vm.FinalMethodID);
            Assert.False(vm.CanTransfer);
            Assert.Contains("Please select a deposit application method.", vm["FinalMethodID"]);
        }
    }
}
