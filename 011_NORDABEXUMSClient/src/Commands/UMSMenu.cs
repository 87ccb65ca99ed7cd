/*
 * Groups the main menu strip, the four tool strips around the window and the entry types to open
 * after login into one object. The constructor rejects null for every argument, though an empty
 * openOnLogin array is accepted, and all properties are read-only from outside. The internal
 * context menu strip only adds a settable ReloadMenuItem property to ContextMenuStrip.
 */
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands
{
    internal class UmsMenuContextMenuStrip : ContextMenuStrip
    {
        public ToolStripMenuItem ReloadMenuItem { get; set; }

        public UmsMenuContextMenuStrip() : base() { }
    }

    public class UmsMenu
    {
        public MenuStrip MenuStrip { get; private set; }
        public ToolStrip TopToolStrip { get; private set; }
        public ToolStrip LeftToolStrip { get; private set; }
        public ToolStrip RightToolStrip { get; private set; }
        public ToolStrip BottomToolStrip { get; private set; }

        public MenuItemEntryType[] OpenOnLogin { get; private set; }
        
        public UmsMenu(MenuStrip menuStrip, ToolStrip topToolStrip, ToolStrip leftToolStrip, ToolStrip    rightToolStrip, ToolStrip bottomToolStrip, MenuItemEntryType[] openOnLogin)
        {
            if (menuStrip == null)
            {
                throw new ArgumentNullException("menuStrip");
            }

            if (topToolStrip == null)
            {
                throw new ArgumentNullException("topToolStrip");
            }

            if (leftToolStrip == null)
            {
                throw new ArgumentNullException("leftToolStrip");
            }

            if (rightToolStrip == null)
            {
                throw new ArgumentNullException("rightToolStrip");
            }

            if (bottomToolStrip == null)
            {
                throw new ArgumentNullException("bottomToolStrip");
            }

            if (openOnLogin == null)
            {
                throw new ArgumentNullException("openOnLogin");
            }

            MenuStrip = menuStrip;
            TopToolStrip = topToolStrip;
            LeftToolStrip = leftToolStrip;
            RightToolStrip = rightToolStrip;
            BottomToolStrip = bottomToolStrip;
            OpenOnLogin = openOnLogin;
        }
    }
}
