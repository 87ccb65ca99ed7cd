/*
 * Parenthesis kind: Open is 0 and Close is 1.
 */
namespace NORDABEX.UMS.Client.Common.Utils
{
  public enum ParenthesesTypeEnum
  {
    Open = 0,
    Close,
  }
}
