/*
 * Callback that takes a serial number and reports whether it is a duplicate through a by-reference
 * flag.
 */
namespace NORDABEX.UMS.Client.Forms.Inventory
{
    public delegate void CheckSerialNoForDuplicateHandler(string serialNo, ref bool isDuplicate);
}
