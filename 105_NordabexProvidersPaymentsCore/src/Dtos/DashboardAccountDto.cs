/*
 * Dashboard view of a gateway account: its id, whether payouts are disabled, the fields still
 * needed and the payout schedule.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class DashboardAccountDto
    {
        public string Id { get; set; }
        public bool PayoutsDisabled { get; set; }
        public List<string> FieldsNeeded { get; set; }
        public string PayoutSchedule { get; set; }
    }
}
