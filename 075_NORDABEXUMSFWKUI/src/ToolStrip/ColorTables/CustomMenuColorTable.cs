/*
 * Builds a menu colour table from one background colour, choosing contrasting text and hover
 * colours.
 */
using System.Drawing;

namespace NORDABEX.UMS.FWK.UI.ToolStrip.ColorTables
{
    public class CustomMenuColorTable : BaseCustomColorTable
    {
        public CustomMenuColorTable(Color customColor)
        {
            this.MainToolStripBackColor = customColor;
            // HSL lightness runs from 0 to 1: White (1.0) gets black text, and Navy (about 0.25)
            // gets white text.
            if (customColor.GetBrightness() >= 0.5)
            {
                this.MenuItemForeColor = Color.Black;
                this.MenuItemHoverBackColor = Color.Gray;
            }
            else
            {
                this.MenuItemForeColor = Color.White;
                this.MenuItemHoverBackColor = Color.LightGray;
            }
        }
    }
}
