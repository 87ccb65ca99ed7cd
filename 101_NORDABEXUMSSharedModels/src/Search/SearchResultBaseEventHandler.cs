/*
 * Gives the signature for handlers told about a search result, with sender and arguments.
 */
namespace NORDABEX.UMS.Shared.Models.Search
{
    public delegate void SearchResultBaseEventHandler(object sender, SearchResultBaseEventArgs e);
}
