/*
 * Kinds of gateway setting a ProviderConfiguration can hold; CardPresent is zero, so it is the
 * default.
 */
namespace Nordabex.Providers.Payments.Core
{
    public enum GatewaySettingType
    {
        CardPresent=0,
        CardNotPresent=1,
        Portal=2
    }
}
