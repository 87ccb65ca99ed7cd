/*
 * Common base for the security control panel pages. It reports whether the current user is an
 * admin (read from AccessManager on every get), opens pages in List mode by default and takes the
 * form title from the SecurityControlPanel resource string.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Controls;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Skins;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    public abstract class SecurityControlPanelPageViewModelBase : ControlPanelFramePageViewModelBase<SecurityPageMode>
    {
        public bool IsAdmin
        {
            get { return AccessManager.IsAdmin; }
        }
        #region Initialize
        protected SecurityControlPanelPageViewModelBase()
        {
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// List is the page type used when none is chosen; the reporting page also resets to it on
        /// every refresh.
        /// </summary>
        protected override SecurityPageMode GetDefaultPageTypeCore()
        {
            return SecurityPageMode.List;
        }

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("SecurityControlPanel");
        }
        #endregion
    }
}
