/*
 * Pairs a date with a list of StripeRefundDto entries.
 */
using System;
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeBrandTableDto
    {
        public DateTime Date { get; set; }
        public List<StripeRefundDto> Amounts { get; set; }
    }
}
