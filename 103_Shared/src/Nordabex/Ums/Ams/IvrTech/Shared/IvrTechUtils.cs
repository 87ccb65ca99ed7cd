/*
 * Shared constants naming the IvrTech service path and provider; both hold the same text.
 */
namespace Nordabex.Ums.Ams.IvrTech.Shared
{
    public static class IvrTechUtils
    {
        public const string ServicePath = "IvrTech";

        public const string ProviderName = "IvrTech";
    }
}
