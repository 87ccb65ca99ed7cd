/*
 * Maps the many colour slots of ProfessionalColorTable onto five public colour fields, so a
 * subclass only sets MainToolStripBackColor, MenuItemHoverBackColor and MenuItemForeColor, and
 * every bar, menu, drop-down, status strip, image margin and panel background follows them.
 * Pressed and checked buttons use BlueToolBarItemPressed, grips and separators use GripGray, and a
 * handful of check and rafting slots are fixed. Each override is a plain getter, so it returns
 * whatever the field holds at the moment the renderer reads it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.ToolStrip.ColorTables
{
    public class BaseCustomColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Background for bars, menus, drop-downs, panels and most borders; holds the default empty
        /// Color until a subclass assigns it.
        /// </summary>
        public Color MainToolStripBackColor;
        /// <summary>
        /// Hover and selection fill for buttons and menu items, and also their hover borders.
        /// </summary>
        public Color MenuItemHoverBackColor;
        /// <summary>
        /// Returned only through GetMenuItemForeColor; no colour slot of this table reads it.
        /// </summary>
        public Color MenuItemForeColor;
        /// <summary>
        /// Both halves of grips and separators use it, so they draw flat.
        /// </summary>
        public Color GripGray = Color.FromArgb(70, 70, 74);
        /// <summary>
        /// Pressed and checked button fills and highlights, plus the hovered-button border.
        /// </summary>
        public Color BlueToolBarItemPressed = Color.FromArgb(0, 122, 204);

        /// <summary>
        /// Lets callers holding the table read the theme colours without going through a
        /// ProfessionalColorTable slot.
        /// </summary>
        public Color GetMainToolStripBackColor() => this.MainToolStripBackColor;

        public Color GetMenuItemForeColor() => this.MenuItemForeColor;

        /// <summary>
        /// Begin and end return one colour, so the gradient draws as a flat fill.
        /// </summary>
        public override Color MenuStripGradientBegin => this.MainToolStripBackColor;

        public override Color MenuStripGradientEnd => this.MainToolStripBackColor;

        public override Color ToolStripGradientBegin => this.MainToolStripBackColor;

        public override Color ToolStripGradientMiddle => this.MainToolStripBackColor;

        public override Color ToolStripGradientEnd => this.MainToolStripBackColor;

        public override Color ButtonSelectedHighlight => this.MenuItemHoverBackColor;

        public override Color ButtonSelectedGradientBegin => this.MenuItemHoverBackColor;

        public override Color ButtonSelectedGradientMiddle => this.MenuItemHoverBackColor;

        public override Color ButtonSelectedGradientEnd => this.MenuItemHoverBackColor;

        public override Color ButtonPressedGradientBegin => this.BlueToolBarItemPressed;

        public override Color ButtonPressedGradientMiddle => this.BlueToolBarItemPressed;

        public override Color ButtonPressedGradientEnd => this.BlueToolBarItemPressed;

        public override Color ButtonCheckedGradientBegin => this.BlueToolBarItemPressed;

        public override Color ButtonCheckedGradientMiddle => this.BlueToolBarItemPressed;

        public override Color ButtonCheckedGradientEnd => this.BlueToolBarItemPressed;

        /// <summary>
        /// An open top-level menu item keeps the bar background instead of the hover colour.
        /// </summary>
        public override Color MenuItemPressedGradientBegin => this.MainToolStripBackColor;

        public override Color MenuItemPressedGradientMiddle => this.MainToolStripBackColor;

        public override Color MenuItemPressedGradientEnd => this.MainToolStripBackColor;

        public override Color MenuItemSelected => this.MenuItemHoverBackColor;

        public override Color MenuItemSelectedGradientBegin => this.MenuItemHoverBackColor;

        public override Color MenuItemSelectedGradientEnd => this.MenuItemHoverBackColor;

        /// <summary>
        /// The pressed button border takes the hover colour, not the pressed colour.
        /// </summary>
        public override Color ButtonPressedBorder => this.MenuItemHoverBackColor;

        public override Color ButtonSelectedHighlightBorder => this.MenuItemHoverBackColor;

        public override Color MenuBorder => this.MainToolStripBackColor;

        public override Color MenuItemBorder => this.MenuItemHoverBackColor;

        public override Color ToolStripBorder => this.MainToolStripBackColor;

        public override Color ImageMarginGradientBegin => this.MainToolStripBackColor;

        public override Color ImageMarginGradientMiddle => this.MainToolStripBackColor;

        public override Color ImageMarginGradientEnd => this.MainToolStripBackColor;

        /// <summary>
        /// Opened menus share the bar background.
        /// </summary>
        public override Color ToolStripDropDownBackground => this.MainToolStripBackColor;

        public override Color ButtonPressedHighlight => this.BlueToolBarItemPressed;

        public override Color ButtonCheckedHighlight => this.BlueToolBarItemPressed;

        /// <summary>
        /// A hovered button's border takes the pressed colour, while MenuItemBorder below takes the
        /// hover colour.
        /// </summary>
        public override Color ButtonSelectedBorder => this.BlueToolBarItemPressed;

        public override Color OverflowButtonGradientBegin => this.MainToolStripBackColor;

        public override Color OverflowButtonGradientMiddle => this.MainToolStripBackColor;

        public override Color OverflowButtonGradientEnd => this.MainToolStripBackColor;

        public override Color ToolStripContentPanelGradientBegin => this.MainToolStripBackColor;

        public override Color ToolStripContentPanelGradientEnd => this.MainToolStripBackColor;

        public override Color ToolStripPanelGradientBegin => this.MainToolStripBackColor;

        public override Color ToolStripPanelGradientEnd => this.MainToolStripBackColor;

        public override Color GripDark => this.GripGray;

        public override Color GripLight => this.GripGray;

        public override Color SeparatorDark => this.GripGray;

        public override Color SeparatorLight => this.GripGray;

        public override Color StatusStripGradientBegin => this.MainToolStripBackColor;

        public override Color StatusStripGradientEnd => this.MainToolStripBackColor;

        public override Color ImageMarginRevealedGradientBegin => this.MainToolStripBackColor;

        public override Color ImageMarginRevealedGradientMiddle => this.MainToolStripBackColor;

        public override Color ImageMarginRevealedGradientEnd => this.MainToolStripBackColor;

        /// <summary>
        /// These slots ignore the theme fields and always return Color.Purple.
        /// </summary>
        public override Color CheckBackground => Color.Purple;

        public override Color CheckPressedBackground => Color.Purple;

        public override Color CheckSelectedBackground => Color.Purple;

        public override Color ButtonCheckedHighlightBorder => Color.Purple;

        public override Color ButtonPressedHighlightBorder => Color.Purple;

        public override Color RaftingContainerGradientBegin => Color.Purple;

        public override Color RaftingContainerGradientEnd => Color.Purple;
    }
}
