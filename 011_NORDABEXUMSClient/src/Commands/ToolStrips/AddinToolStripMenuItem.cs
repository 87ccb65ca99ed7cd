/*
 * Wraps an add-in's menu entry as a menu item that runs the add-in's click action and reports its
 * owner, names and type through IMenuItem. The constructor stores the add-in data and wires a
 * command whose execute step calls the action. A Popup item hides itself, and its separator,
 * whenever none of its drop-down items is available.
 */
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands.ToolStrips
{
    public class AddinToolStripMenuItem : UmsToolStripMenuItem, IMenuItem
    {
        private readonly Guid _OwnerID;
        private readonly string _InternalName;
        private readonly AddinEnumerations.MenuItemType _AddinMenuItemType;

        private readonly Action ClickAction;
        private readonly DelegateCommand _MenuCommand;

        
        /// <summary>
        /// Explicit IMenuItem members keep these values off the public surface of the item and
        /// expose them only through the interface.
        /// </summary>
        Guid IMenuItem.OwnerID
        {
            get { return _OwnerID; }
        }

        string IMenuItem.DisplayName
        {
            get { return Text; }
        }

        string IMenuItem.InternalName
        {
            get { return _InternalName; }
        }

        AddinEnumerations.MenuItemType IMenuItem.MenuItemType
        {
            get { return _AddinMenuItemType; }
        }

        public AddinToolStripMenuItem(Guid ownerID, string internalName, AddinEnumerations.MenuItemType addinMenuItemType, Action clickAction) : base()
        {
            _OwnerID = ownerID;
            _InternalName = internalName;
            _AddinMenuItemType = addinMenuItemType;

            ClickAction = clickAction;

            // An item built with an empty owner Guid is the only kind that gets its own separator.
            if (ownerID == Guid.Empty)
            {
                Separator = new ToolStripSeparator();
            }

            _MenuCommand = new DelegateCommand(DoMenuCommand, CanDoMenuCommand);
            MenuCommand = _MenuCommand;
        }

        private void DoMenuCommand()
        {
            // CanDoMenuCommand always returns true, so in practice only a null ClickAction stops
            // the click.
            if (!CanDoMenuCommand())
            {
                return;
            }

            if (ClickAction == null)
            {
                return;
            }

            ClickAction();
        }

        private bool CanDoMenuCommand()
        {
            return true;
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

        public void UpdatePopupAvailable()
        {
            // Only Popup items track their children; other item types keep whatever availability
            // they were given.
            if (_AddinMenuItemType != AddinEnumerations.MenuItemType.Popup)
            {
                return;
            }

            // Example: a Popup whose three children are all unavailable becomes unavailable, and
            // its separator follows it, so no separator is left with nothing after it.
            Available = HasAvailableDropDownItems;

            if (Separator != null)
            {
                Separator.Available = Available;
            }
        }

        bool IMenuItem.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }
    }
}
