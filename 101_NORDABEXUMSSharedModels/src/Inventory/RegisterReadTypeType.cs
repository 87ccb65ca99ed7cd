/*
 * How a register read was obtained, numbered from 1; 0 has no name.
 */
namespace NORDABEX.UMS.Shared.Models.Inventory
{
    public enum RegisterReadTypeType
    {
        ActualRead = 1,
        CustomerRead = 2,
        OfficeEstimate = 3,
        ReaderEstimate = 4
    }
}
