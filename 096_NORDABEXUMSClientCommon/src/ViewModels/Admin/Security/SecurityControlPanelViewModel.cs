/*
 * Hosts the security control panel as a wizard-style frame with five pages: users, roles, options,
 * auditing and reporting. The constructor creates each page view model, registers it under its
 * SecurityPageType, and then relays events between pages. Saved options update the Active
 * Directory flag on the users page, and user or role updates are passed on to the reporting page.
 * Users is the page shown by default.
 */
using NORDABEX.UMS.Client.Common.Controllers.Admin.Security;
using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.Enums;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    public class SecurityControlPanelViewModel : FrameWizardFormViewModelBase<SecurityPageType>
    {
        #region Overrides

        protected override SecurityPageType GetDefaultGroupType()
        {
            return SecurityPageType.Users;
        }

        protected override String GetFormText()
        {
            return ResourceHolder.GetString("SecurityControlPanel");
        }

        protected override IEnumerable<SecurityPageType> GetGroupTypes()
        {
            // Lists every SecurityPageType value except Undefined. ToArray materializes the result
            // once instead of leaving a lazy query.
            return Enum.GetValues(typeof(SecurityPageType))
                .Cast<SecurityPageType>()
                .Where(o => o != SecurityPageType.Undefined)
                .ToArray();
        }

        protected override void OnIsInitializingChanged()
        {
            //Do Base
            base.OnIsInitializingChanged();
        }

        #endregion

        #region Event Handlers

        private void SecurityControlPanelOptionsViewModel_OptionsSaved(Object sender, EventArgs e)
        {
            // Lets an open user edit page pick up a changed Active Directory search setting in
            // place.
            SecurityControlPanelUsersViewModel.OnOptionsSaved();
        }

        /// <summary>
        /// The users page raises this only after an edit closes with a true dialog result.
        /// </summary>
        private void SecurityControlPanelUsersViewModel_UsersUpdated(Object sender, EventArgs e)
        {
            SecurityControlPanelReportingViewModel.OnUsersUpdated();
        }

        private void SecurityControlPanelRolesViewModel_RolesUpdated(Object sender, EventArgs e)
        {
            SecurityControlPanelReportingViewModel.OnRolesUpdated();
        }

        #endregion

        #region Properties

        //Users
        private readonly SecurityControlPanelUsersViewModel SecurityControlPanelUsersViewModel;
        //Roles
        private readonly SecurityControlPanelRolesViewModel SecurityControlPanelRolesViewModel;
        //Options
        private readonly SecurityControlPanelOptionsViewModel SecurityControlPanelOptionsViewModel;
        //Auditing
        private readonly SecurityControlPanelAuditingViewModel SecurityControlPanelAuditingViewModel;
        //Reporting
        private readonly SecurityControlPanelReportingViewModel SecurityControlPanelReportingViewModel;

        #endregion

        #region Constructors / Finalizer

        public SecurityControlPanelViewModel()
        {
            //Users
            SecurityControlPanelUsersViewModel = new SecurityControlPanelUsersViewModel();
            //Roles
            SecurityControlPanelRolesViewModel = new SecurityControlPanelRolesViewModel();
            //Options
            SecurityControlPanelOptionsViewModel = new SecurityControlPanelOptionsViewModel();
            //Auditing
            SecurityControlPanelAuditingViewModel = new SecurityControlPanelAuditingViewModel();
            //Reporting
            SecurityControlPanelReportingViewModel = new SecurityControlPanelReportingViewModel();

            // Registration happens after all five pages exist, and the events are wired
            // afterwards, so every handler's target page is already constructed.
            RegisterGroup(SecurityPageType.Users, SecurityControlPanelUsersViewModel);
            RegisterGroup(SecurityPageType.Roles, SecurityControlPanelRolesViewModel);
            RegisterGroup(SecurityPageType.Options, SecurityControlPanelOptionsViewModel);
            RegisterGroup(SecurityPageType.Auditing, SecurityControlPanelAuditingViewModel);
            RegisterGroup(SecurityPageType.Reporting, SecurityControlPanelReportingViewModel);

            // Each handler calls straight into a sibling page through the readonly fields set
            // above.
            SecurityControlPanelOptionsViewModel.OptionsSaved += SecurityControlPanelOptionsViewModel_OptionsSaved;
            SecurityControlPanelUsersViewModel.UsersUpdated += SecurityControlPanelUsersViewModel_UsersUpdated;
            SecurityControlPanelRolesViewModel.RolesUpdated += SecurityControlPanelRolesViewModel_RolesUpdated;

            // Enables the apply timer of the users filter. Only the panel sets this, so a users
            // page created elsewhere keeps the filter's default.
            SecurityControlPanelUsersViewModel.FilterConditions.UseApplyTimer = true;
        }
        #endregion
    }
}
