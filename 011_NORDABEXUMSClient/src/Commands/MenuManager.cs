using System;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Keeps the main menu group and menu theme of the signed-in user: the splash screen sets the
    /// group it loaded, the menu-group items and the interface customizer switch it, and the main
    /// window rebuilds its menu when it changes.
    /// </summary>
    public sealed class MenuManager
    {
        #region Fields

        private static readonly MenuManager _Instance = new MenuManager();
        private MenuGroup _MenuGroup;

        #endregion

        #region Events

        /// <summary>
        /// Raised when another menu group (ID or type) is set.
        /// </summary>
        public event EventHandler MenuGroupChanged;

        #endregion

        #region Props

        public static MenuManager Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// The active menu group. A new group is saved as the user's menu group, so the next start
        /// loads it.
        /// </summary>
        public MenuGroup MenuGroup
        {
            get { return _MenuGroup; }
            set
            {
                if (value != null && _MenuGroup != null &&
                    value.MenuGroupID == _MenuGroup.MenuGroupID && value.MenuGroupType == _MenuGroup.MenuGroupType)
                    return;
                _MenuGroup = value;
                if (value != null)
                    ClientSettingsManager.Instance.SaveMenuGroup(new MenuGroupParameters(value.MenuGroupID, (int)value.MenuGroupType), AccessManager.UserIDNo);
                MenuGroupChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The ID of the active group; the standard group 1 while none is set.
        /// </summary>
        public int MenuGroupID
        {
            get { return _MenuGroup != null ? _MenuGroup.MenuGroupID : 1; }
        }

        public MenuGroupType MenuGroupType
        {
            get { return _MenuGroup != null ? _MenuGroup.MenuGroupType : MenuGroupType.Default; }
        }

        public bool IsStandardMenuGroup
        {
            get { return MenuGroupType == MenuGroupType.Standard || MenuGroupType == MenuGroupType.StandardDeployed; }
        }

        /// <summary>
        /// The user's menu theme, kept in the client settings.
        /// </summary>
        public ControlEnumerations.UMSMenuTheme UMSMenuTheme
        {
            get { return (ControlEnumerations.UMSMenuTheme)ClientSettingsManager.Instance.GetUMSMenuTheme(AccessManager.UserIDNo); }
            set { ClientSettingsManager.Instance.SetUMSMenuTheme(AccessManager.UserIDNo, (int)value); }
        }

        #endregion

        private MenuManager()
        {
        }
    }
}
