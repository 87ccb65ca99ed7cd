/*
 * Logical connective values: And is 0 and Or is 1.
 */
namespace NORDABEX.UMS.Client.Common.Utils
{
  public enum ChainOperator
  {
    And = 0,
    Or
  }
}
