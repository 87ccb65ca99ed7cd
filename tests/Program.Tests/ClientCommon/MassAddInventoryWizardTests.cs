using System.Collections.Generic;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using Program.Tests.Modules;
using Xunit;
using Wizard = NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.MassAddInventoryItemWizard;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// The mass add inventory wizard: the start page opens for a company with no item types, and a
    /// model chosen on one item and left by Back builds that item's registers, leaving the
    /// registers entered on the previous item alone.
    /// </summary>
    public class MassAddInventoryWizardTests
    {
        [Fact]
        public void AModelChangedBeforeGoingBackRebuildsOnlyItsOwnItem()
        {
            var wizard = (Wizard)FormatterServices.GetUninitializedObject(typeof(Wizard));
            ModuleRule.Run(wizard, "InitializeStacks");
            var first = new InventoryItem();
            var entered = new ModelCollection<InventoryItemMeterRegister> { new InventoryItemMeterRegister() };
            first.InventoryModel = new InventoryModel { InventoryMeterModel = new InventoryMeterModel() };
            first.InventoryItemMeterRegisters = entered;
            var second = new InventoryItem();
            wizard.PreviousItems.Push(first);
            wizard.CurrentInventoryItem = second;

            var page = (ModelPageViewModel)FormatterServices.GetUninitializedObject(typeof(ModelPageViewModel));
            typeof(WizardPageViewModel).GetProperty("FormModel").SetValue(page, wizard);

            // A two-register meter model is chosen on the second item, then the user goes back to
            // the first item and on through its pages.
            var meterModel = new InventoryMeterModel();
            meterModel.InventoryMeterModelRegisters.Add(new InventoryMeterModelRegister());
            meterModel.InventoryMeterModelRegisters.Add(new InventoryMeterModelRegister());
            page.Model = new InventoryModel { InventoryMeterModel = meterModel };
            ModuleRule.Run(page, "OnDeactivated", MoveDirection.Back);
            Assert.Same(first, wizard.CurrentInventoryItem);
            ModuleRule.Run(page, "OnDeactivated", MoveDirection.Next);

            Assert.Same(entered, first.InventoryItemMeterRegisters);
            Assert.Equal(2, second.InventoryItemMeterRegisters.Count);
        }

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
