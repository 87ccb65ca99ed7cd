/*
 * Supplies the data loading and editing steps for a screen of demographics tied to one customer
 * and location. Demographics are read and deleted through the IRUBS remote service, and variances
 * for the selected demographic through IWaterConservation; each fills a collection whose visible
 * items are rebuilt by ApplyFilter. Add and edit open modal dialogs, and an existing record is
 * edited through a cloned model, so a cancelled dialog leaves the listed row untouched. A
 * confirmed edit or a completed delete calls Refresh to reload. Variance loading carries a refresh
 * GUID and gives up as soon as ActiveRefreshVariancesGuid points to a newer request.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Demographics
{
    using System;
    using System.Linq;
    using System.Windows;

    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Rubs;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.Common.Windows.Demographics;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.Shared.Models;

    /// <summary>
    /// Manage demographics for a customer and location.
    /// </summary>
    public class EditAccountDemographicsViewModel
        : EditAccountDemographicsBaseViewModel
    {
        #region Non-UI Methods

        /// <summary>
        /// Refresh the demographics.
        /// </summary>
        protected override void RefreshDemographicsCore()
        {
            // Fails fast unless a refresh is in progress, as reported by IsRefreshing.
            if (!IsRefreshing)
            {
                throw new InvalidOperationException("Can only call while refreshing.");
            }

            // Kept before clearing so the same record can be reselected once the list is rebuilt.
            var prevSelectedDemographic = Demographics.SelectedItem;

            Demographics.ClearItems();

            // Without view permission the method returns after clearing, so rows from an earlier
            // load are not left on screen.
            if (!HasViewPermission)
            {
                return;
            }

            // Synchronous remote call with no catch here, so any failure propagates to whatever
            // started the refresh.
            var demographics = RemoteObjects.Invoke<IRUBS, ModelCollection<CustomerLocationDemographic>>(r =>
                r.GetCustomerLocationDemographicModels(CustomerID, LocationID));

            // Items go into AllItems inside a deferred-update scope, and ApplyFilter then rebuilds
            // the visible items once.
            using (Demographics.DeferUpdate())
            {
                Demographics.AllItems.AddRange(demographics.Select(o => new CustomerLocationDemographicViewModel(o)));
            }

            Demographics.ApplyFilter();

            if (prevSelectedDemographic != null)
            {
                // Every row is a new view model around a freshly loaded model, so the old
                // selection is matched by ID. For example, if ID 42 was selected and 42 comes
                // back, it is selected again; if 42 was deleted, no selection is restored.
                var prevSelectedDemographicOnList = Demographics.AllItems.Where(o =>
                    o.CustLocDemographicID == prevSelectedDemographic.CustLocDemographicID).FirstOrDefault();

                if (prevSelectedDemographicOnList != null)
                {
                    Demographics.SelectedItem = prevSelectedDemographicOnList;
                }
            }
        }

        /// <summary>
        /// Refresh the variances for the specified demographic. Note that this method is performed in a worker thread.
        /// </summary>
        /// <param name="selectedDemographic">The demographic.</param>
        /// <param name="refreshGuid">The refresh GUID value.</param>
        protected override void RefreshVariancesCore(CustomerLocationDemographicViewModel selectedDemographic,
            Guid refreshGuid)
        {
            // The same GUID check is repeated before each stage. Once a newer request changes
            // ActiveRefreshVariancesGuid, this worker stops touching Variances, so a slow earlier
            // load cannot overwrite the variances of a later selection.
            if (ActiveRefreshVariancesGuid != refreshGuid)
            {
                return;
            }

            // Cleared before the null check so that deselecting a demographic leaves the variance
            // list empty.
            Variances.ClearItems();

            if (ActiveRefreshVariancesGuid != refreshGuid)
            {
                return;
            }

            if (selectedDemographic == null)
            {
                return;
            }

            // The slowest step; a newer request may start while it runs, which is why the GUID is
            // checked again right after it.
            var variances = RemoteObjects.Invoke<IWaterConservation, ModelCollection<DemographicVariance>>(r =>
                r.ListDemographicVarianceModels(selectedDemographic.CustLocDemographicID));

            if (ActiveRefreshVariancesGuid != refreshGuid)
            {
                return;
            }

            using (Variances.DeferUpdate())
            {
                foreach (var o in variances)
                {
                    // Checked per item, so a superseded load stops adding rows at once and skips
                    // ApplyFilter.
                    if (ActiveRefreshVariancesGuid != refreshGuid)
                    {
                        return;
                    }

                    Variances.AllItems.Add(new DemographicVarianceViewModel(o));
                }
            }

            Variances.ApplyFilter();
        }
        #endregion

        #region Views

        /// <summary>
        /// Add/Edit a customer location demographic.
        /// </summary>
        /// <param name="viewModel">The demographic. The demographic ID of <c>0</c> indicates a new demographic.</param>
        /// <returns><c>true</c> if the demographic was added/edited; otherwise, <c>false</c>.</returns>
        protected override bool EditDemographicCore(CustomerLocationDemographicViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            // An existing record (ID above 0) is edited through a view model over a cloned model,
            // so changes made in a cancelled dialog never reach the row in the list. A new record
            // (ID 0) is passed straight through.
            var newViewModel = viewModel.CustLocDemographicID > 0
                ? new CustomerLocationDemographicViewModel(viewModel.Model.CloneEx())
                : viewModel;

            newViewModel.IsDataAnnotationValidationEnabled = false;

            var refreshRequired = false;

            try
            {
                using (var vm = new EditCustomerLocationDemographicViewModel())
                {
                    vm.ActiveCustomerLocationDemographic = newViewModel;
                    // Initialize runs only after ActiveCustomerLocationDemographic has been set.
                    vm.Initialize();

                    using (var window = new EditCustomerLocationDemographicWindow())
                    {
                        // The owner lets CenterOwner place the dialog over this screen. The inner
                        // finally removes the owner even if ShowDialog throws.
                        SetWindowOwner(window);

                        try
                        {
                            window.ViewModel = vm;
                            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            // ShowDialog returns a nullable bool, and only an explicit true counts
                            // as a saved change. False or null leaves refreshRequired false.
                            refreshRequired = window.ShowDialog() == true;
                        }
                        finally
                        {
                            ClearWindowOwner(window);
                        }
                    }
                }
            }
            catch (FacadeException e)
            {
                this.ShowMessageBox(e);
            }
            catch (Exception e)
            {
                this.ShowMessageBox(e);
            }
            finally
            {
                // Sits in finally, so a confirmed save still triggers a reload even if disposing
                // the window or dialog view model throws afterward.
                if (refreshRequired)
                {
                    Refresh();
                }
            }

            return refreshRequired;
        }

        /// <summary>
        /// Delete a customer location demographic.
        /// </summary>
        /// <param name="viewModel">The demographic.</param>
        /// <returns><c>true</c> if deleted; otherwise, <c>false</c>.</returns>
        protected override bool DeleteDemographicCore(CustomerLocationDemographicViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            try
            {
                // The list item's own model is sent for deletion, without a copy.
                RemoteObjects.Invoke<IRUBS>(r =>
                {
                    r.DeleteCustomerLocationDemographic(viewModel.Model);
                });

                Refresh();

                // True is returned only after both the delete and the reload finish without an
                // exception; any failure is shown in a message box and false is returned.
                return true;
            }
            catch (FacadeException e)
            {
                this.ShowMessageBox(e);
            }
            catch (Exception e)
            {
                this.ShowMessageBox(e);
            }

            return false;
        }

        /// <summary>
        /// Add/Edit a demographic variance.
        /// </summary>
        /// <param name="viewModel">The variance. The variance ID of <c>0</c> indicates a new variance.</param>
        /// <returns><c>true</c> if the variance was added/edited; otherwise, <c>false</c>.</returns>
        protected override bool EditVarianceCore(DemographicVarianceViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            // Same clone rule as for demographics, keyed on DemographicVarianceID, where 0 means a
            // new variance.
            var newViewModel = viewModel.DemographicVarianceID > 0
                ? new DemographicVarianceViewModel(viewModel.Model.CloneEx())
                : viewModel;

            newViewModel.IsDataAnnotationValidationEnabled = false;

            var refreshRequired = false;

            try
            {
                using (var vm = new EditDemographicVarianceViewModel())
                {
                    // Unlike the demographic editor, this dialog view model gets no Initialize
                    // call before it is shown.
                    vm.ActiveDemographicVariance = newViewModel;

                    using (var window = new EditDemographicVarianceWindow())
                    {
                        SetWindowOwner(window);

                        try
                        {
                            window.ViewModel = vm;
                            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            // Only an explicit true from the dialog triggers the Refresh in the
                            // finally block below.
                            refreshRequired = window.ShowDialog() == true;
                        }
                        finally
                        {
                            ClearWindowOwner(window);
                        }
                    }
                }
            }
            catch (FacadeException e)
            {
                this.ShowMessageBox(e);
            }
            catch (Exception e)
            {
                this.ShowMessageBox(e);
            }
            finally
            {
                if (refreshRequired)
                {
                    Refresh();
                }
            }

            return refreshRequired;
        }

        /// <summary>
        /// Delete a demographic variance.
        /// </summary>
        /// <param name="viewModel">The variance.</param>
        /// <returns><c>true</c> if deleted; otherwise, <c>false</c>.</returns>
        protected override bool DeleteVarianceCore(DemographicVarianceViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            try
            {
                // Variances are deleted through IWaterConservation, the service that also lists
                // them, while demographics go through IRUBS.
                RemoteObjects.Invoke<IWaterConservation>(r =>
                    r.DeleteDemographicVariance(viewModel.Model));

                // Reloads after the delete succeeds; if the reload throws, the catch blocks below
                // show the error and false is returned.
                Refresh();

                return true;
            }
            catch (FacadeException e)
            {
                this.ShowMessageBox(e);
            }
            catch (Exception e)
            {
                this.ShowMessageBox(e);
            }

            return false;
        }
        #endregion
    }
}
