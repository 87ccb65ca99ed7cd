/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace NORDABEX.UMS.Client.Forms.Admin
{
    public delegate void EditedEventHandler();
}
