using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.Inventory
{
    /// <summary>
    /// Grid column for the date values of the inventory grids; Formatter treats its cells as dates
    /// when it copies a grid selection.
    /// </summary>
    public class DateColumn : DataGridDateTimeColumn
    {
    }
}
