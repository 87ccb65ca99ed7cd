/*
 * AdjReasonDetail joins the code and the reason, so code X and reason Y give "X - Y".
 */
namespace NORDABEX.UMS.Shared.Models.MiscCode
{
    public class WizardAdjReasonCode
    {
        public int AdjReasonID { get; set; }

        public string AdjReasonCode { get; set; }

        public string AdjReason { get; set; }

        public string AdjReasonDetail => $"{AdjReasonCode} - {AdjReason}";
    }
}
