/*
 * Holds one shared constant that names the provider.
 */
namespace NORDABEX.UMS.ElementsXS.Shared
{
    public static class ElementsUtils
    {
        public const string ProviderName = "ElementsXS";
    }
}
