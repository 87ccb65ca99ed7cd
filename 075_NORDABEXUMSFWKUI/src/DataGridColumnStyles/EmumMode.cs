/*
 * Declares handler signatures for column-style events: boolean value changes, cell leaves and
 * link-column clicks.
 */
namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    public delegate void BoolValueChangedEventHandler(object sender, BoolValueChangedEventArgs e);
    public delegate void DataGridCellLeave(object sender, DataGridCellLeaveArgs dgca);
    public delegate void LinkColumnClickEventHandler(object sender, LinkColumnClickEventArgs e);
}
