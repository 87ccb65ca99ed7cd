/*
 * Contract for running a search from a search type and a value string.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Common
{
    public interface ISearch
    {
        void Search(NORDABEX.UMS.Shared.Models.Search.SearchType enmSearchType, string searchValue) ;
    }
}
