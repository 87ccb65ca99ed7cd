/*
 * Declares the handler signature for link-content click events.
 */
namespace NORDABEX.UMS.FWK.UI.DataGridView
{
    public delegate void LinkContentClickedEventHandler(object sender, LinkContentClickedEventArgs e);
}
