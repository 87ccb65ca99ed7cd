/*
 * Declares a contract for navigating to a URL and signalling completion.
 */
namespace NORDABEX.UMS.FWK.UI.Browser
{
    public interface IBrowser
    {
        void Complete();

        void NavigateTo(string url);
    }
}
