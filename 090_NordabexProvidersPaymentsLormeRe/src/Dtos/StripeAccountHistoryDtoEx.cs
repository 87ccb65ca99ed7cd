/*
 * Provides a null-tolerant metadata lookup for history entries.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public static class StripeAccountHistoryDtoEx
    {
        /// <summary>
        /// Returns null when dto, metadata or the entry is missing; a null key throws from
        /// TryGetValue.
        /// </summary>
        public static string TryGetMetadata(this StripeAccountHistoryDto dto, string key)
        {
            string val = null;
            dto?.metadata?.TryGetValue(key, out val);
            return val;
        }
    }
}
