using System.Collections.Generic;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models.Inventory;
using Program.Tests.Modules;
using Xunit;
using Wizard = NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.MassAddInventoryItemWizard;

namespace Program.Tests
{
    /// <summary>
    /// The mass add inventory wizard's start page opens for a company with no item types, with no
    /// type chosen.
    /// </summary>
    public class MassAddInventoryStartPageTests
    {
        [Fact]
        public void ACompanyWithoutItemTypesOpensThePageWithNoTypeChosen()
        {
            var wizard = (Wizard)FormatterServices.GetUninitializedObject(typeof(Wizard));
            var page = (StartPageViewModel)FormatterServices.GetUninitializedObject(typeof(StartPageViewModel));
            typeof(WizardPageViewModel).GetProperty("FormModel").SetValue(page, wizard);
            ModuleRule.Set(page, "itemTypes", new List<InventoryItemType>());

            ModuleRule.Run(page, "OnActivated", MoveDirection.Next);

            Assert.Null(page.ItemType);
        }
    }
}
