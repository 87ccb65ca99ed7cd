/*
 * Collects the outcome of subscribing many phone numbers. It holds the requests that succeeded and
 * failed, a message and an overall flag.
 */
using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    public class TwilioMassSubscribeResult
    {
        /// <summary>
        /// Starts both lists empty so callers can add to them at once.
        /// </summary>
        public TwilioMassSubscribeResult()
        {
            Successes = new List<TwilioSubscribeRequest>();
            Failures = new List<TwilioSubscribeRequest>();
        }

        public List<TwilioSubscribeRequest> Successes { get; set; }
        public List<TwilioSubscribeRequest> Failures { get; set; }
        public string Message { get; set; }
        public bool Success { get; set; }
    }
}
