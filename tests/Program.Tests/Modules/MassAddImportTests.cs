/*
 * Drives the mass add wizard's customer and location page through reflection, looking its view
 * model types up by name in the assembly that holds MassAddType and creating them with non-public
 * constructors allowed. The same account is imported twice from two file lines. After a continue
 * attempt is flagged, the page's Error must not be empty.
 */
using System;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using Xunit;
using MassAddType = NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.MassAddDocumentsNotesContactsType;

namespace Program.Tests.Modules
{
    /// <summary>
    /// The mass add wizard's import of accounts from a file onto its customer and location page.
    /// </summary>
    public class MassAddImportTests
    {
        [Fact]
        public void An_account_listed_twice_in_the_file_stops_the_page_instead_of_being_added_to_twice()
        {
            const string ViewModels = "NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels.";
            var module = typeof(MassAddType).Assembly;
            var page = Activator.CreateInstance(module.GetType(ViewModels + "MassAddCustLocPageViewModel"), true);
            var account = new CustomerLocationResult { CustomerID = 1, LocationID = 5, AccountNo = "000100", LocationNo = "000005", CompanyID = 1 };

            // For the whole loop, ModuleRule.Server is given one ListCustomerLocations answer
            // holding the single account, so both imported lines resolve to the same customer and
            // location.
            using (new ModuleRule.Server(("ListCustomerLocations", new ModelCollection<SearchResultBase> { account })))
                foreach (var line in new[] { 1, 2 })
                {
                    var row = Activator.CreateInstance(module.GetType(ViewModels + "MassAddCustLocViewModel"), true);
                    row.GetType().GetProperty("AccountNo").SetValue(row, "100");
                    row.GetType().GetProperty("LocationNo").SetValue(row, "");
                    ModuleRule.Run(page, "AddImportedItem", row);
                }
            // Error is read only after _continueAttempted is set, and the duplicate is expected to
            // show up in that state.
            ModuleRule.Set(page, "_continueAttempted", true);

            Assert.NotEqual(string.Empty, page.GetType().GetProperty("Error").GetValue(page));
        }
    }
}
