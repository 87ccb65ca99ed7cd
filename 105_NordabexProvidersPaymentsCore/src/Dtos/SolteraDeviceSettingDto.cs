/*
 * Connection settings for a device: a base URL, partner and client ids, and a header value.
 */
namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class SolteraDeviceSettingDto
    {
        public string BaseUrl { get; set; }
        public string PartnerId { get; set; }
        public string ClientId { get; set; }
        public string Header { get; set; }
    }
}
