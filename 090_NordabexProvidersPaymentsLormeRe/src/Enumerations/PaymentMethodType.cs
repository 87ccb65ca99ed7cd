using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    /// <summary>
    /// A payment method's type, sent as its snake_case name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PaymentMethodType
    {
        card,
        us_bank_account
    }
}
