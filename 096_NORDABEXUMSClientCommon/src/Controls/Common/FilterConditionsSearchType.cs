/*
 * Filter-condition search kinds: None, Quick or Minimal.
 */
namespace NORDABEX.UMS.Client.Common.Controls.Common
{
  public enum FilterConditionsSearchType
  {
    None,
    Quick,
    Minimal
  }
}
