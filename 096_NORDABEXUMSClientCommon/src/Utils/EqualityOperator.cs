/*
 * Equality test choice: Is is 0 and IsNot is 1.
 */
namespace NORDABEX.UMS.Client.Common.Utils
{
  public enum EqualityOperator
  {
    Is = 0,
    IsNot
  }
}
