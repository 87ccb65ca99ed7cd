/*
 * Summary row for one payout in the GetPayouts results; PaymentAmount is a double, unlike the
 * decimal Amount in PayoutDetailsDto.
 */
using System;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class PayoutDto
    {
        public string Id { get; set; }
        public double PaymentAmount { get; set; }
        public DateTime ArrivalDate { get; set; }
        public string Status { get; set; }
        public string SourceType { get; set; }
    }
}
