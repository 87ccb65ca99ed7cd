/*
 * Builds a menu item for a fixed menu entry type, with a text taken from resources and trimmed, an
 * optional separator and the command registered for that entry type. Layout is applied before the
 * command is looked up; when no command is registered, MenuCommand keeps whatever value the base
 * class gives it.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Text;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands.ToolStrips
{
    public class MenuItemEntryToolStripMenuItem : UmsToolStripMenuItem
    {
        private readonly MenuItemEntryType _MenuItemEntryType;
        public MenuItemEntryType MenuItemEntryType
        {
            get { return _MenuItemEntryType; }
        }

        public MenuItemEntryToolStripMenuItem(MenuItemEntryType menuItemEntryType, string resourceLabel, bool insertSeparator) : base()
        {
            _MenuItemEntryType = menuItemEntryType;
            
            ApplyLayout(resourceLabel, insertSeparator);
            ApplyMenuCommand();
        }

        private void ApplyLayout(string resourceLabel, bool insertSeparator)
        {
            // The local Text hides the item's Text property, so the assignment below must use
            // this.Text.
            var Text = ResourceHolder.GetString(resourceLabel);

            if (!string.IsNullOrEmpty(Text))
            {
                Text = Text.Trim();
            }

            this.Text = Text;

            if (insertSeparator == true)
            {
                Separator = new ToolStripSeparator();
            }

            NordabexMenuStrip.SetItemVistaFont(this, false);
        }

        private void ApplyMenuCommand()
        {
            var command = UmsCommands.Instance.FindCommand(MenuItemEntryType);

            if (command != null)
            {
                MenuCommand = command;
            }
        }
    }
}
