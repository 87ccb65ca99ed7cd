/*
 * Carries an AMR Direct configuration string with a row version byte array.
 */
namespace NORDABEX.UMS.Shared.Models.Inventory
{
    public class AmrDirectConfiguration
    {
        public string AMRDirectConfiguration { get; set; }

        public byte[] RowVersion { get; set; }
    }
}
