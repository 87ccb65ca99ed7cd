/*
 * Loads the item UDC dialog's controller for Add against server calls answered by name, and checks
 * it starts with no item, the one caption and that caption's value.
 */
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using Program.Tests.ClientCommon;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class InventoryItemUDCTests
    {
        // Manage item UDCs, Add, for a location with nothing installed: the dialog loads with no
        // item and every caption offered.
        [Fact]
        public void AddingForALocationWithNoItemsLoadsTheCaptions()
        {
            // The empty installation list is the location with nothing installed.
            using (new ModuleRule.Server(
                ("ListCaptions", new ModelCollection<string> { "Color" }),
                ("ListInstallations", new ModelCollection<Installation>()),
                ("ListValuesForCaption", new ModelCollection<string> { "Red" })))
            {
                var controller = new InventoryItemUDCController(new ModuleRule.View(), new ModuleRule.Messages(),
                    new PersistControllerTests.NamingErrorService(), 12, null);

                // Initialize must succeed before the selection, caption and value checks below
                // mean anything.
                Assert.True(controller.Initialize());
                Assert.Null(controller.CurrentSelection);
                Assert.Equal(new[] { "Color" }, controller.CaptionsAvailable);
                Assert.Equal("Red", controller.SelectedValue);
            }
        }
    }
}
