/*
 * Checks two view-model rules. A final deposit application that applies to selected services is in
 * error until a service is selected, and switching it to Transfer offers transfer targets and
 * hides the services. A customer note offers the Exemption print option only for the
 * DocumentExpiration category, while an account note offers it for General too. Both tests change
 * the model or the scope and then read the computed properties again without rebuilding the view
 * model.
 */
using NORDABEX.UMS.Client.ViewModels.Billing;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Customers.Notes;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Customers;
using NORDABEX.UMS.Shared.Models.Deposits;
using Xunit;
using ClientEnumerations = NORDABEX.UMS.Client.Utils.Enumerations;

namespace Program.Tests.ViewModels
{
    public class DepositAndNoteRulesTests
    {
        [Fact]
        public void ApplyingToSelectedServicesNeedsAServiceAndTransferOffersTargets()
        {
            var model = new FinalDepositApplication();
            model.FinalMethod.DepositApplicationMethodID = (int)DepositApplicationMethodType.SelectedServices;
            var service = new FinalDepositApplyService();
            model.FinalDepositApplyServices.Add(service);
            var vm = new FinalDepositApplicationViewModel(model);

            Assert.True(vm.ShowServices);
            Assert.True(vm.HasErrors);
            // The string indexer returns the error text for the named property.
            Assert.Contains("at least one service", vm["FinalMethodID"]);

            // Selecting the service on the model clears the error.
            service.IsSelected = true;
            Assert.False(vm.HasErrors);

            vm.FinalMethodID = (int)DepositApplicationMethodType.Transfer;
            Assert.True(vm.CanTransfer);
            Assert.False(vm.ShowServices);
        }

        [Fact]
        public void CustomerNotePrintsOnExemptionOnlyForDocumentExpiration()
        {
            var note = new AccountNote
            {
                NoteCategory = new NoteType { NoteTypeID = (int)ClientEnumerations.NoteCategoryType.General }
            };
            var vm = new AccountNoteViewModel(note);
            vm.NoteFor = NoteScope(ClientEnumerations.NoteFor.Customer);

            Assert.DoesNotContain(ClientEnumerations.PrintOn.Exemption, vm.ValidPrintOnTypes);
            Assert.Contains(ClientEnumerations.PrintOn.Statement, vm.ValidPrintOnTypes);

            note.NoteCategory.NoteTypeID = (int)ClientEnumerations.NoteCategoryType.DocumentExpiration;
            Assert.Contains(ClientEnumerations.PrintOn.Exemption, vm.ValidPrintOnTypes);

            // For an account note, Exemption stays offered even with the General category.
            vm.NoteFor = NoteScope(ClientEnumerations.NoteFor.Account);
            note.NoteCategory.NoteTypeID = (int)ClientEnumerations.NoteCategoryType.General;
            Assert.Contains(ClientEnumerations.PrintOn.Exemption, vm.ValidPrintOnTypes);
        }

        /// <summary>
        /// NoteScope puts the scope's int value, as a string, into CONST_VAL, the form in which
        /// NoteFor receives it.
        /// </summary>
        static NORDABEXConstantEntryViewModel NoteScope(ClientEnumerations.NoteFor scope)
        {
            return new NORDABEXConstantEntryViewModel(new NORDABEXConstantEntry { CONST_VAL = ((int)scope).ToString() });
        }
    }
}
