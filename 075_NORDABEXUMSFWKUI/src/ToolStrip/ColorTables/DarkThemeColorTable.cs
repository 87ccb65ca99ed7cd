/*
 * Fills the base table's three theme fields with fixed values, giving a grey bar with near-white
 * text.
 */
using System.Drawing;

namespace NORDABEX.UMS.FWK.UI.ToolStrip.ColorTables
{
    public class DarkThemeColorTable : BaseCustomColorTable
    {
        public DarkThemeColorTable()
        {
            this.MainToolStripBackColor = Color.Gray;
            this.MenuItemHoverBackColor = Color.DimGray;
            this.MenuItemForeColor = Color.FromArgb(247, 247, 248);
        }
    }
}
