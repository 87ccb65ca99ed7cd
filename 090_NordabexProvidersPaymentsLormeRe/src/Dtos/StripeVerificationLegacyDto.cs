/*
 * Carries fields_needed, a list of strings, under its snake_case name.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeVerificationLegacyDto
    {
        public List<string> fields_needed { get; set; }
    }
}
