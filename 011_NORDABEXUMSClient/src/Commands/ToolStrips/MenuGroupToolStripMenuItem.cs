/*
 * Builds a menu item that switches the active menu group through MenuManager. When built with a
 * group it shows the group's name and description; when built with null it becomes the profile
 * header item, whose command is disabled and whose availability, with its separator, follows its
 * drop-down items.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands.ToolStrips
{
    public class MenuGroupToolStripMenuItem : UmsToolStripMenuItem
    {
        private readonly DelegateCommand _MenuCommand;

        private readonly MenuGroup _MenuGroup;
        public MenuGroup MenuGroup
        {
            get { return _MenuGroup; }
        }

        public MenuGroupToolStripMenuItem(MenuGroup menuGroup) : base()
        {
            if (menuGroup != null)
            {
                _MenuGroup = menuGroup;
                Text = MenuGroup.Name;
                ToolTipText = MenuGroup.Description;
            }
            else
            {
                Text = ResourceHolder.GetString("mnuMenuGroupProfile");
            }

            _MenuCommand = new DelegateCommand(DoMenuCommand, CanDoMenuCommand);
            MenuCommand = _MenuCommand;
        }

        private void DoMenuCommand()
        {
            if (!CanDoMenuCommand())
            {
                return;
            }

            // Choosing the group that is already active, with the same ID and type, does nothing,
            // so the menu is not rebuilt.
            if (MenuManager.Instance.MenuGroupID == MenuGroup.MenuGroupID &&
                MenuManager.Instance.MenuGroupType == MenuGroup.MenuGroupType)
            {
                return;
            }

            // Assigning the group is what switches the menu; no other step is taken here.
            MenuManager.Instance.MenuGroup = MenuGroup;
        }

        private bool CanDoMenuCommand()
        {
            return MenuGroup != null;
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
            // Only the null-group header tracks its children; items for a real group stay
            // available even with no drop-down items.
            if (MenuGroup != null)
            {
                return;
            }
            
            Available = HasAvailableDropDownItems;

            if (Separator != null)
            {
                Separator.Available = Available;
            }
        }
    }
}
