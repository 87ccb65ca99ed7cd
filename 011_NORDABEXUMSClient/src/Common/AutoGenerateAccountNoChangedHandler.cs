/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace NORDABEX.UMS.Client.Common
{
    public delegate void AutoGenerateAccountNoChangedHandler();
}
