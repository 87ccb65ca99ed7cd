/*
 * Mass-add wizard modes: None, ManualEntry or Import.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard
{
  public enum MassAddInventoryItemWizardType
  {
    None = 0,
    ManualEntry,
    Import
  }
}
