/*
 * Plain holder for a single pay master ID, with no serialization attributes.
 */
namespace NORDABEX.UMS.Shared.Models.Payments
{
    public class PayMaster
    {
        public int PayMasterID { get; set; }

    }
}
