/*
 * Builds a toolbar button from a UIEntryLayout: ApplyLayout sets image, text, tooltip, toggle
 * behaviour and separator, and ApplyMenuCommand then binds the registered command. The constructor
 * rejects a layout without a menu item entry, since both steps read Layout.MenuItemEntry.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Utils;
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands.ToolStrips
{
    public class UIEntryLayoutToolStripButton : UmsToolStripButton
    {
        public UIEntryLayout Layout { get; private set; }

        public MenuItemType MenuItemType
        {
            get { return Layout.MenuItemEntry.MenuItemType; }
        }

        public MenuItemEntryType MenuItemEntryType
        {
            get { return Layout.MenuItemEntry.MenuItemEntryType; }
        }

        public UIEntryLayoutToolStripButton(UIEntryLayout layout) : base()
        {
            if (layout == null)
            {
                throw new ArgumentNullException("Layout)");
            }

            if (layout.MenuItemEntry == null)
            {
                throw new ArgumentException("Layout has no menu item associated with it.", "Layout");
            }

            Layout = layout;

            ApplyLayout();
            ApplyMenuCommand();
        }

        private void ApplyLayout()
        {
            string Text = null;

            Bitmap Image = null;
            TextImageRelation RelativeOption = TextImageRelation.ImageBeforeText;

            // An image is loaded only when ShowImage is not None; ImageRight swaps the order so
            // the text comes first.
            if (Layout.ShowImage != ShowImageType.None)
            {
                Image = MenuUtils.FindBitmapResource(Layout.ImageResourceName, Layout.ImageResourceType);

                if (Layout.ShowImage == ShowImageType.ImageRight)
                {
                    RelativeOption = TextImageRelation.TextBeforeImage;
                }
            }

            if (Layout.ShowText == true)
            {
                Text = Layout.DisplayName;
            }

            if (!string.IsNullOrEmpty(Text))
            {
                Text = Text.Trim();
            }

            this.Text = Text;
            this.Image = Image;

            TextImageRelation = RelativeOption;

            // The tooltip comes from DisplayName even when ShowText is false, so an image-only
            // button still has a hint; each ampersand is removed from it.
            if (!string.IsNullOrEmpty(Layout.DisplayName))
            {
                ToolTipText = Layout.DisplayName.Replace("&", string.Empty);
            }

            // Toggle buttons check and uncheck themselves on each click.
            CheckOnClick = Layout.MenuItemEntry.MenuItemType == MenuItemType.ToggleButton ? true : false;

            if (Layout.InsertSeparator == true)
            {
                Separator = new ToolStripSeparator();
            }
        }

        private void ApplyMenuCommand()
        {
            // Only Button and ToggleButton entries look up a command; any other type keeps the
            // base command.
            switch (MenuItemType)
            {
                case MenuItemType.Button:
                case MenuItemType.ToggleButton:
                    var command = UmsCommands.Instance.FindCommand(MenuItemEntryType);

                    if (command != null)
                    {
                        MenuCommand = command;
                    }
                    break;
            }

            // A toggle button needs a command that implements IToggleCommand, or construction
            // fails; a toggle with no registered command passes because MenuCommand stays null.
            if (MenuCommand != null &&
                MenuItemType == MenuItemType.ToggleButton &&
                MenuCommand is IToggleCommand == false)
            {
                throw new InvalidOperationException(string.Format("Command '{0}' must implement IToggleCommand.", MenuItemEntryType.ToString()));
            }
        }
    }
}
