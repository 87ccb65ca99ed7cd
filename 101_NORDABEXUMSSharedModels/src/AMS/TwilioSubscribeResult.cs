/*
 * Reports whether one subscription succeeded, with a message.
 */
namespace NORDABEX.UMS.Shared.Models.AMS
{
    public class TwilioSubscribeResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
