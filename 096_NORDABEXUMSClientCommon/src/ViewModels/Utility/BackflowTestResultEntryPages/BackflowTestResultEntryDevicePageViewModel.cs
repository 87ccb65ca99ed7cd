/*
 * Wizard page where the user picks the installation, at one location, whose test result is
 * entered. Setting LocationID reloads the installation list from the inventory service and keeps
 * the earlier pick if it is still listed; a pick enables Next. Leaving forward stores the pick on
 * the wizard's SelectedInstallation, and the pick also chooses the next page: the backflow details
 * page for a backflow device, the generic test result page otherwise.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    #region Device Page
    /// <summary>
    /// BackflowTestResultEntryWizard Device Page: picks the installation that was tested.
    /// </summary>
    public class BackflowTestResultEntryDevicePageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Created once in the constructor and refilled in place, so anything bound to
        /// DisplayInstallations keeps the same list object.
        /// </summary>
        private readonly SyncSortableBindingList<InstallationViewModel> _DisplayInstallations;
        private InstallationViewModel _SelectedInstallation;
        private int _LocationID;

        /// <summary>
        /// Local copy of the FormModel
        /// </summary>
        public new BackflowTestResultEntryWizardViewModel FormModel
        {
            get { return base.FormModel as BackflowTestResultEntryWizardViewModel; }
        }

        /// <summary>
        /// The location whose installations are offered.
        /// </summary>
        public int LocationID
        {
            get { return _LocationID; }
            set
            {
                // Setting the same location does nothing, so the remote reload happens only on a
                // real change.
                if (_LocationID == value)
                    return;

                _LocationID = value;
                OnPropertyChanged(() => LocationID);
                // Reloads after the change notice; a positive ID costs one remote call per change.
                LoadInstallations();
            }
        }

        /// <summary>
        /// The installations to pick from (serial number, item type code, install date columns).
        /// </summary>
        public IEnumerable<InstallationViewModel> DisplayInstallations
        {
            get { return _DisplayInstallations; }
        }

        /// <summary>
        /// Gets or sets the selected installation.
        /// </summary>
        public InstallationViewModel SelectedInstallation
        {
            get { return _SelectedInstallation; }
            set
            {
                if (_SelectedInstallation == value)
                    return;

                _SelectedInstallation = value;
                OnPropertyChanged(() => SelectedInstallation);
                RaiseCanMoveNextChanged();
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public BackflowTestResultEntryDevicePageViewModel()
        {
            Name = ResourceHolder.GetString("BackflowTestResultEntryWizard_DevicePage_Title");
            Description = ResourceHolder.GetString("BackflowTestResultEntryWizard_DevicePage_Description");
            _DisplayInstallations = new SyncSortableBindingList<InstallationViewModel>();
        }

        /// <summary>
        /// Rebuilds the installation list for the location, keeping the earlier pick when it is
        /// still offered.
        /// </summary>
        private void LoadInstallations()
        {
            // The pick is remembered by ID because every view model in the list is rebuilt; with
            // no pick the ID is 0.
            int SelectedInstallationID = SelectedInstallation?.InstallationID ?? 0;

            // The pick is cleared before the list is emptied, so it never points at an item that
            // is no longer listed, and Next turns off meanwhile.
            SelectedInstallation = null;
            _DisplayInstallations.Clear();
            // A location ID of zero or less leaves the list empty without calling the service.
            if (LocationID > 0)
            {
                var installations = RemoteObjects.Invoke((IInventory r) => r.ListInstallations(LocationID));
                _DisplayInstallations.AddRange(installations.Select(o => InstallationViewModel.FromModel(o)));
            }

            // Example: with installation 12 picked and the new location also listing 12, the new
            // view model for 12 is selected; if 12 is missing, the pick stays null and Next stays
            // disabled.
            SelectedInstallation = DisplayInstallations.FirstOrDefault(o => o.InstallationID == SelectedInstallationID);
        }

        protected override bool GetCanMoveNextCore()
        {
            return SelectedInstallation != null;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            // Refreshes Next on every entry, since a pick may already be held from an earlier
            // visit.
            RaiseCanMoveNextChanged();
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            // Only a forward move hands the pick to the wizard.
            if (Direction == MoveDirection.Next)
                FormModel.SelectedInstallation = SelectedInstallation;
        }

        protected override bool ValidateMoveNextCore()
        {
            // No extra check here: GetCanMoveNextCore already requires a pick.
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// A backflow device goes to the backflow details page, any other item to the generic one.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            // With no pick the generic page type is returned.
            if (SelectedInstallation != null && SelectedInstallation.IsBackflow)
                return typeof(BackflowTestResultEntryDetailsPageViewModel);
            return typeof(TestResultEntryDetailsPageViewModel);
        }
    }
    #endregion
}
