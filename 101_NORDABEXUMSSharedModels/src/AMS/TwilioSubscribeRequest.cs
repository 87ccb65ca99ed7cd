/*
 * Holds one phone subscription request: the target and sending numbers, the opt-in text, the
 * account and location numbers, the customer name and any error.
 */
namespace NORDABEX.UMS.Shared.Models.AMS
{
    public class TwilioSubscribeRequest
    {
        public string PhoneNumber { get; set; }
        public string FromNumber { get; set; }
        public string OptInMessage { get; set; }
        public string AccountNo { get; set; }
        public string LocationNo { get; set; }
        public string ErrorMsg { get; set; }
        public string CustomerName { get; set; }
    }
}
