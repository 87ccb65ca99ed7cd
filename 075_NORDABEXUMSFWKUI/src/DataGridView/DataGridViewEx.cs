using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridView
{
    /// <summary>
    /// Grid row helpers.
    /// </summary>
    public static class DataGridViewEx
    {
        /// <summary>
        /// The row's bound item, or null where the row has none or its place in the bound list is
        /// already gone (DataBoundItem throws then, while the grid catches up with a shrunk list).
        /// </summary>
        public static object SafeGetDataBoundItem(this DataGridViewRow row)
        {
            if (row == null) return null;
            try
            {
                return row.DataBoundItem;
            }
            catch (IndexOutOfRangeException)
            {
                return null;
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }
    }
}
