/*
 * Account details that GetAccountDetails deserializes: card-present setting, default currency,
 * statement descriptor, reader type, terminal location, and a PayworksDto holding the Payworks
 * merchant id and secret.
 */
using System;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    public class ManagedAccountDto
    {
        public string account_id { get; set; }
        public bool acceptCardPresent { get; set; }
        public string default_currency { get; set; } 
        public PayworksDto payworks { get; set; }
        public string statement_descriptor { get; set; }
        public string readerType { get; set; }
        public TerminalLocation location { get; set; }
    }
    public class PayworksDto
    {
        public String  merchantId { get; set; }
        public String merchantSecret { get; set; }
    }
}
