/*
 * Builds a menu item from a UIEntryLayout, like the toolbar button, and also sets shortcut keys
 * and can act as a popup for child items. Popup and ReportPopup items may hold children; any other
 * type throws when a child is attached. While RequireDropDownItems is true a popup is shown only
 * if at least one child is available; setting it to false keeps the popup available. The
 * constructor sets Layout before RequireDropDownItems because the setter reads Layout through
 * IsPopupMenuItemType.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Utils;
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands.ToolStrips
{
    public class UIEntryLayoutToolStripMenuItem : UmsToolStripMenuItem
    {
        private bool _RequireDropDownItems;

        public UIEntryLayout Layout { get; private set; }

        public MenuItemType MenuItemType
        {
            get { return Layout.MenuItemEntry.MenuItemType; }
        }

        public MenuItemEntryType MenuItemEntryType
        {
            get { return Layout.MenuItemEntry.MenuItemEntryType; }
        }

        public bool IsPopupMenuItemType
        {
            get { return MenuItemType == MenuItemType.Popup || MenuItemType == MenuItemType.ReportPopup; }
        }

        public bool RequireDropDownItems
        {
            get { return _RequireDropDownItems; }
            set
            {
                // Repeating the same value skips the availability update.
                if (_RequireDropDownItems == value)
                {
                    return;
                }

                _RequireDropDownItems = value;

                UpdatePopupAvailable();
            }
        }

        public UIEntryLayoutToolStripMenuItem(UIEntryLayout layout) : base()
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
            // The field starts false, so this assignment runs the setter and brings the popup's
            // availability in line with its children; before any child is added, a popup starts
            // unavailable.
            RequireDropDownItems = true;

            ApplyLayout();
            ApplyMenuCommand(); 
        }
        
        private void ApplyLayout()
        {
            string Text = null;

            System.Drawing.Bitmap Image = null;
            TextImageRelation RelativeOption = TextImageRelation.ImageBeforeText;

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
            CheckOnClick = Layout.MenuItemEntry.MenuItemType == MenuItemType.ToggleButton ? true : false;
            // The text in Layout.ShortcutKeys is turned into a Keys value by MenuUtils.
            ShortcutKeys = MenuUtils.ParseShortcutKey(Layout.ShortcutKeys);

            if (Layout.InsertSeparator)
            {
                Separator = new ToolStripSeparator();
            }
        }

        private void ApplyMenuCommand()
        {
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

            // A toggle entry must be bound to an IToggleCommand; a toggle with no registered
            // command is allowed because MenuCommand stays null.
            if (MenuCommand != null && 
                MenuItemType == MenuItemType.ToggleButton && 
                MenuCommand is IToggleCommand == false)
            {
                throw new InvalidOperationException(string.Format("Command '{0}' must implement IToggleCommand.", MenuItemEntryType.ToString()));
            }
        }

        protected override void AttachDropDownItem(ToolStripItem toolStripItem)
        {
            base.AttachDropDownItem(toolStripItem);

            // The base attach has already run when this throws for a non-popup item.
            if (!IsPopupMenuItemType)
            {
                throw new InvalidOperationException("Items can only be added to Popup menu items.");
            }
        }

        protected override void DetachDropDownItem(ToolStripItem toolStripItem)
        {
            base.DetachDropDownItem(toolStripItem);
        }

        protected override void OnDropDownItemAvailableChanged(ToolStripItem toolStripItem)
        {
            base.OnDropDownItemAvailableChanged(toolStripItem);

            UpdatePopupAvailable();
        }

        protected override void OnDropDownItemAdded(ToolStripItem toolStripItem)
        {
            base.OnDropDownItemAdded(toolStripItem);

            UpdatePopupAvailable();
        }

        protected override void OnDropDownItemRemoved(ToolStripItem toolStripItem)
        {
            base.OnDropDownItemRemoved(toolStripItem);

            UpdatePopupAvailable();
        }

        private void UpdatePopupAvailable()
        {
            if (!IsPopupMenuItemType)
            {
                return;
            }
            
            // With RequireDropDownItems false, a popup stays available even when it has no
            // children.
            if (!RequireDropDownItems)
            {
                Available = true;
                return;
            }

            Available = HasAvailableDropDownItems;
        }
    }
}
