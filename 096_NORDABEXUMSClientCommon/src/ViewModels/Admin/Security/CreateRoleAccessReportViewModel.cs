/*
 * Builds the role access report from a single filter page of roles. InitializeCore fills the role
 * mover's left-hand list with one selectable entry per prepopulated role and then switches to the
 * roles page. The report can be created once at least one role is selected, and its data comes
 * from one remote IReport call that is given the selected role IDs. Back and restart both close
 * the window with a false result.
 */
using System.Data;
using System.Linq;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Admin.Security;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    public class CreateRoleAccessReportViewModel : CreateSecurityReportViewModelBase
    {
        /// <summary>
        /// Serializes InitializeCore on this instance, so two overlapping initializations cannot
        /// interleave clearing and refilling the role list.
        /// </summary>
        private readonly object InitializeLock = new object();

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateRoleAccessReportViewModel"/> class.
        /// </summary>
        public CreateRoleAccessReportViewModel()
        {
            
        }
        #endregion

        #region Methods

        protected override void InitializeCore(PrePopulateSecurityReports Prepopulate)
        {
            lock (InitializeLock)
            {
                // The page is None while the list is rebuilt and becomes Roles only after the list
                // is filled, so CanDoCreateReportCommand stays false until the roles are in place.
                FilterPageType = FilterPageType.None;
                MoveRolesViewModel.ClearAllItems();

                // Roles are added inside the deferred-update scope, and the filter is applied once
                // after the scope is disposed.
                using (MoveRolesViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                {
                    MoveRolesViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(Prepopulate.Roles.Select(o => new SelectableRoleViewModel(o)));

                }
                MoveRolesViewModel.LeftSideItemsFilterConditions.ApplyFilter();

                FilterPageType = FilterPageType.Roles;
            }
        }

        protected override bool CanDoCreateReportCommand()
        {
            // With an empty role list nothing can be selected, so HasAnySelectedRoleIDs keeps the
            // command disabled.
            return base.CanDoCreateReportCommand() && FilterPageType == FilterPageType.Roles && HasAnySelectedRoleIDs();
        }
        protected override void DoBackCommandCore()
        {
            // There is only one filter page, so going back closes the window without a result.
            RaiseRequestClose(false);
        }
        protected override void OnFilterPageTypeChanged()
        {

            base.OnFilterPageTypeChanged();
        }
        /// <summary>
        /// Core logic for the restart command.
        /// </summary>
        protected override void DoRestartCommandCore()
        {
            RaiseRequestClose(false);
        }
        protected override DataSet GetReportData()
        {
            var Parameters = new RoleAccessReportParameters()
            {
                RoleIDs = this.GetSelectedRoleIDs()
            };

            // The DataSet from the remote GetRoleAccessReportData call is returned unchanged.
            return RemoteObjects.Invoke<IReport, DataSet>(r => r.GetRoleAccessReportData(Parameters));
        }
        protected override DataTable GetReportName()
        {
            return ReportingUtils.GetReportDocumentNameDataTable(203, AccessManager.CompanyID, 0, AccessManager.UserIDNo);
        }
        protected override string GetReportTitle()
        {
            return ResourceHolder.GetString("RoleAccessReport");
        }
        protected override void PrepareReport(IReportInstance ReportInstance)
        {
            
        }
        #endregion
    }
}
