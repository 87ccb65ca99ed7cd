/*
 * Test kit editing modes: EditTestKit (0) or CalibrationOnly (1).
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Testers
{
  public enum EditTestKitMode
  {
    EditTestKit = 0,
    CalibrationOnly
  }
}
