/*
 * Lists the record kinds a UDC belongs to, with All as zero.
 */
namespace NORDABEX.UMS.Shared.Models.UDCs
{
    public enum UDCTypes
    {
        All = 0,
        Customer = 1,
        Location = 2,
        Inventory =3
    }
}
