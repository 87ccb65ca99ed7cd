/*
 * MiscDetail joins the code, the name and the cost formatted as currency.
 */
namespace NORDABEX.UMS.Shared.Models.MiscCode
{
    public class WizardMiscCode
    {
        public int MiscCodeID { get; set; }

        public string MiscCode { get; set; }

        public decimal MiscCost { get; set; }

        public string Misc { get; set; }

        public string MiscDetail => $"{MiscCode} - {Misc}: {Amount}";

        /// <summary>
        /// Uses the current culture, so under en-US a cost of 5 becomes "$5.00".
        /// </summary>
        public string Amount => $"{MiscCost:C}";
    }
}
