/*
 * Input to GetTokenDetail: the configuration, the customer and payment token pair, and any hidden
 * form fields.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.Core
{
    public class ProviderTokenParameter
    {
        public ProviderConfiguration Configuration { get; set; }
        public string CustomerToken { get; set; }
        public string PaymentToken { get; set; }
        public IDictionary<string, string> HiddenFields { get; set; }
    }
}
