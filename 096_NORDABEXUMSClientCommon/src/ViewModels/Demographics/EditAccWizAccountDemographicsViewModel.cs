/*
 * Keeps an unsaved working copy of one location's demographics and their variances for an
 * account-editing wizard, recording edits, additions and deletions as record operations on view
 * models instead of writing them to the database, and Export hands the whole set back.
 * RefreshDemographicsCore loads demographics remotely and keys each one by a local RecordID taken
 * from an incrementing counter. Variances are fetched per demographic the first time it is
 * selected and cached under that demographic's RecordID. The edit dialogs work on clones of saved
 * records and copy changes back only on OK, after which the effective value is recalculated from
 * the multiplier and today's active variances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Common.Windows.Demographics;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
namespace NORDABEX.UMS.Client.Common.ViewModels.Demographics
{
    /// <summary>
    /// Cached records stay in the caches after being marked Delete, so the pending operation on
    /// every record can still be exported.
    /// </summary>
    public class EditAccWizAccountDemographicsViewModel : EditAccountDemographicsBaseViewModel
    {
        #region Demographics Fields

        /// <summary>
        /// Source of demographic RecordIDs; it is 0 after a clear, so Interlocked.Increment hands
        /// out 1 as the first ID.
        /// </summary>
        private int DemographicsRecordID;
        /// <summary>
        /// Keyed by RecordID and holding every loaded or added demographic, including ones removed
        /// from the visible list by a delete.
        /// </summary>
        private readonly Dictionary<int, CustomerLocationDemographicViewModel> DemographicsCache;

        #endregion

        #region Demographic Variances Fields

        /// <summary>
        /// Separate counter, so variance RecordIDs are unique only among variances, not across both
        /// kinds of record.
        /// </summary>
        private int VariancesRecordID;
        /// <summary>
        /// Keyed by the owning demographic's RecordID, not a variance's; a missing key means that
        /// demographic's variances have not been fetched yet.
        /// </summary>
        private readonly Dictionary<int, List<DemographicVarianceViewModel>> VariancesCache;

        #endregion

        #region Constructors and Destructors

        public EditAccWizAccountDemographicsViewModel()
        {
            DemographicsCache = new Dictionary<int, CustomerLocationDemographicViewModel>();
            VariancesCache = new Dictionary<int, List<DemographicVarianceViewModel>>();
        }

        #endregion

        #region Properties

        public override bool HasCustomerOrLocation
        {
            // Only the location ID is tested; a customer ID alone does not count.
            get { return LocationID > 0; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Pairs each cached demographic with its cached variance list, including records marked
        /// Delete or Add. The lists are the cache's own instances, not copies.
        /// </summary>
        public Dictionary<CustomerLocationDemographicViewModel, List<DemographicVarianceViewModel>> Export()
        {
            Dictionary<CustomerLocationDemographicViewModel, List<DemographicVarianceViewModel>> result =
                new Dictionary<CustomerLocationDemographicViewModel, List<DemographicVarianceViewModel>>();

            foreach (KeyValuePair<int, CustomerLocationDemographicViewModel> kvp in DemographicsCache)
            {
                List<DemographicVarianceViewModel> variances;
                // A demographic whose variances were never fetched gets an empty list, which looks
                // the same as one that has no variances.
                if (!VariancesCache.TryGetValue(kvp.Value.RecordID, out variances))
                {
                    variances = new List<DemographicVarianceViewModel>();
                }
                result.Add(kvp.Value, variances);
            }
            return result;
        }

        protected override void ClearItemsCore()
        {
            base.ClearItemsCore();

            // Runs after the base clear so the caches and counters never outlive the items they
            // describe.
            ClearRecordCaches();
        }

        private void ClearRecordCaches()
        {
            // Resetting both counters makes numbering restart at 1 on the next load.
            Interlocked.Exchange(ref DemographicsRecordID, 0);
            Interlocked.Exchange(ref VariancesRecordID, 0);
            DemographicsCache.Clear();
            VariancesCache.Clear();
        }

        #endregion

        #region Refresh Methods

        /// <summary>
        /// Must run inside a refresh. Clears both caches, so any pending edits not yet exported are
        /// dropped along with the old view models.
        /// </summary>
        protected override void RefreshDemographicsCore()
        {
            if (!IsRefreshing)
                throw new InvalidOperationException("Can only call while refreshing.");

            //Check if a demographic was selected before
            CustomerLocationDemographicViewModel prevSelectedDemographic = Demographics.SelectedItem;

            //Clear caches and demographics
            ClearRecordCaches();

            Demographics.ClearItems();

            // Without view permission the list and caches are left empty.
            if (!HasViewPermission)
                return;

            //Get demographics
            var models = RemoteObjects.Invoke<IRUBS, ModelCollection<Shared.Models.CustomerLocationDemographic>>(
                r => r.GetCustomerLocationDemographicModels(CustomerID, LocationID));

            //Initialize each one
            using (Demographics.DeferUpdate())
            {
                // IDs follow the order the service returns the models, e.g. the third model always
                // gets RecordID 3 after a reload.
                foreach (var model in models)
                {
                    var viewModel = new CustomerLocationDemographicViewModel(model);
                    viewModel.RecordID = Interlocked.Increment(ref DemographicsRecordID);
                    DemographicsCache.Add(viewModel.RecordID, viewModel);
                    Demographics.AllItems.Add(viewModel);
                }
            }
            // Applied after the deferred update ends, so the filtered view is rebuilt once from
            // the full list.
            Demographics.ApplyFilter();

            //Restore previously selected demographic
            if (prevSelectedDemographic != null)
            {
                // The match is by RecordID, which is a position in load order rather than a
                // database key, so the item reselected is whichever one loaded in the same
                // position.
                var selectedDemographic = Demographics.AllItems.Where(o => o.RecordID == prevSelectedDemographic.RecordID)
                    .FirstOrDefault();

                if (selectedDemographic != null)
                    Demographics.SelectedItem = selectedDemographic;
            }
        }

        /// <summary>
        /// refreshGuid identifies this call; if a newer refresh starts while this one is running,
        /// every check below abandons this one so stale variances are not shown or cached.
        /// </summary>
        protected override void RefreshVariancesCore(CustomerLocationDemographicViewModel selectedDemographic, Guid refreshGuid)
        {
            if (ActiveRefreshVariancesGuid != refreshGuid)
                return;

            Variances.ClearItems();

            if (ActiveRefreshVariancesGuid != refreshGuid)
                return;

            // With no demographic selected the variance list stays empty.
            if (selectedDemographic == null)
                return;

            List<DemographicVarianceViewModel> variancesList;
            // Cached path: items marked Delete stay in the cached list but are not shown.
            if (VariancesCache.TryGetValue(selectedDemographic.RecordID, out variancesList))
            {
                using (Variances.DeferUpdate())
                {
                    Variances.AllItems.AddRange(
                        variancesList.Where(o => o.RecordOperation != ControlEnumerations.FormMode.Delete));
                }

                Variances.ApplyFilter();
            }
            else
            {
                // First selection of this demographic: variances come from the service by its
                // CustLocDemographicID.
                ModelCollection<Shared.Models.DemographicVariance> models =
                    RemoteObjects.Invoke<IWaterConservation, ModelCollection<Shared.Models.DemographicVariance>>(
                        r => r.ListDemographicVarianceModels(selectedDemographic.CustLocDemographicID));

                if (ActiveRefreshVariancesGuid != refreshGuid)
                    return;

                variancesList = new List<DemographicVarianceViewModel>();
                using (Variances.DeferUpdate())
                {
                    foreach (var model in models)
                    {
                        // Returning here leaves nothing cached, so the next selection of this
                        // demographic fetches again.
                        if (ActiveRefreshVariancesGuid != refreshGuid)
                            return;

                        DemographicVarianceViewModel viewModel = new DemographicVarianceViewModel(model);
                        viewModel.RecordID = Interlocked.Increment(ref VariancesRecordID);
                        variancesList.Add(viewModel);
                        Variances.AllItems.Add(viewModel);
                    }
                }
                Variances.ApplyFilter();
                // Cached only after the whole list has loaded, so later selections reuse these
                // same view model instances and their pending operations.
                VariancesCache.Add(selectedDemographic.RecordID, variancesList);
            }

            //Update effective value
            UpdateDemographicEffectiveValue(selectedDemographic, variancesList);
        }

        #endregion

        #region Modify Collection Methods

        /// <summary>
        /// Shows the modal edit dialog for a demographic and returns true only if the user
        /// confirmed. A saved record (ID above 0) is edited through a clone; an unsaved one is
        /// edited directly, so dialog changes to it are not undone by cancelling.
        /// </summary>
        protected override bool EditDemographicCore(CustomerLocationDemographicViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            CustomerLocationDemographicViewModel editViewModel;

            //Clone an existing demographic, so we can cancel the edit
            if (viewModel.CustLocDemographicID > 0)
            {
                editViewModel = new CustomerLocationDemographicViewModel(viewModel.Model.CloneEx());
            }
            else
            {
                editViewModel = viewModel;
            }

            //Disable validation for mandatory/optional modifications
            editViewModel.IsDataAnnotationValidationEnabled = false;

            bool result = false;
            try
            {
                using (var vm = new EditCustomerLocationDemographicViewModel())
                {
                    // The dialog does not write to the database; changes stay in the view model
                    // until exported.
                    vm.SaveToDatabase = false;
                    vm.ActiveCustomerLocationDemographic = editViewModel;
                    vm.Initialize();

                    using (var window = new EditCustomerLocationDemographicWindow())
                    {
                        SetWindowOwner(window);
                        try
                        {
                            window.ViewModel = vm;
                            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                            // A null dialog result counts as cancelled.
                            result = window.ShowDialog() ?? false;
                        }
                        finally
                        {
                            ClearWindowOwner(window);
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
            finally
            {
                // Runs in the finally block, so changes are still applied if the dialog was
                // confirmed and a later cleanup step threw.
                if (result)
                {
                    // For an unsaved record the clone and target are the same object, so this
                    // copies the model onto itself.
                    editViewModel.Model.CopyToEx(viewModel.Model);
                    viewModel.NotifyAllPropertiesChanged();
                    if (viewModel.CustLocDemographicID > 0)
                    {
                        // The effective value is only recalculated when this demographic's
                        // variances are already cached.
                        viewModel.RecordOperation = ControlEnumerations.FormMode.Modify;

                        List<DemographicVarianceViewModel> variances;
                        if (VariancesCache.TryGetValue(viewModel.RecordID, out variances))
                        {
                            UpdateDemographicEffectiveValue(viewModel, variances);
                        }
                    }
                    else
                    {
                        // A new demographic has no loaded variances yet, so its effective value
                        // starts as its multiplier.
                        viewModel.EffectiveValue = viewModel.Multiplier;
                        // Records already marked Add were placed in the list by an earlier edit,
                        // so they are neither matched nor added again.
                        if (viewModel.RecordOperation != ControlEnumerations.FormMode.Add)
                        {
                            var otherDemographic = Demographics.AllItems.Where(o =>
                                o.DemographicItemID == viewModel.DemographicItemID).FirstOrDefault();

                            // If a demographic with the same item already exists, its multiplier
                            // is updated instead of adding a duplicate; e.g. adding an item
                            // already listed with multiplier 2 as 5 sets that entry to 5.
                            if (otherDemographic != null)
                            {
                                otherDemographic.Multiplier = viewModel.Multiplier;
                                if (otherDemographic.CustLocDemographicID > 0)
                                {
                                    otherDemographic.RecordOperation = ControlEnumerations.FormMode.Modify;
                                }
                                // This overload does nothing when that demographic's variances
                                // have not been fetched.
                                UpdateDemographicEffectiveValue(otherDemographic);
                            }
                            else
                            {
                                viewModel.RecordID = Interlocked.Increment(ref DemographicsRecordID);
                                viewModel.RecordOperation = ControlEnumerations.FormMode.Add;
                                DemographicsCache.Add(viewModel.RecordID, viewModel);
                                Demographics.AllItems.Add(viewModel);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Refuses without a message when this demographic's variances were never fetched, and
        /// refuses with a message when any variance is still live. Otherwise it marks the record
        /// Delete and hides it, leaving it in DemographicsCache so Export still reports it.
        /// </summary>
        protected override bool DeleteDemographicCore(CustomerLocationDemographicViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            List<DemographicVarianceViewModel> variances;
            if (!VariancesCache.TryGetValue(viewModel.RecordID, out variances))
            {
                return false;
            }

            if (variances.Count > 0)
            {
                if (variances.Any(o => o.RecordOperation != ControlEnumerations.FormMode.Delete))
                {
                    this.ShowMessageBox(ResourceHolder.GetServerMessage("547")); //demographic in use
                    return false;
                }
            }

            try
            {
                viewModel.RecordOperation = ControlEnumerations.FormMode.Delete;
                Demographics.AllItems.Remove(viewModel);

                return true;
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }

            return false;
        }

        /// <summary>
        /// Same clone-on-edit and copy-back pattern as EditDemographicCore, applied to a variance
        /// of the currently selected demographic.
        /// </summary>
        protected override bool EditVarianceCore(DemographicVarianceViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            DemographicVarianceViewModel editViewModel;

            //Clone an existing variance, so we can cancel the edit
            if (viewModel.DemographicVarianceID > 0)
            {
                editViewModel = new DemographicVarianceViewModel(viewModel.Model.CloneEx());
            }
            else
            {
                editViewModel = viewModel;
            }

            //Disable validation for mandatory/optional modifications
            editViewModel.IsDataAnnotationValidationEnabled = false;

            bool result = false;
            try
            {
                using (var vm = new EditDemographicVarianceViewModel())
                {
                    vm.SaveToDatabase = false;
                    vm.ActiveDemographicVariance = editViewModel;

                    using (var window = new EditDemographicVarianceWindow())
                    {
                        SetWindowOwner(window);
                        try
                        {
                            window.ViewModel = vm;
                            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                            result = window.ShowDialog() ?? false;
                        }
                        finally
                        {
                            ClearWindowOwner(window);
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
            finally
            {
                if (result)
                {
                    editViewModel.Model.CopyToEx(viewModel.Model);
                    viewModel.NotifyAllPropertiesChanged();

                    CustomerLocationDemographicViewModel selectedDemographic;
                    List<DemographicVarianceViewModel> variancesList;
                    // With no selected demographic or no cached variance list, the copied changes
                    // are kept but no operation is recorded and no effective value is
                    // recalculated.
                    if (TryGetSelectedDemographicVariances(out selectedDemographic, out variancesList))
                    {
                        if (viewModel.DemographicVarianceID > 0)
                        {
                            viewModel.RecordOperation = ControlEnumerations.FormMode.Modify;
                        }
                        else if (viewModel.RecordOperation != ControlEnumerations.FormMode.Add)
                        {
                            // A new variance gets an ID and is appended to both the cached list
                            // and the visible list once; later edits of it skip this branch
                            // because it is already marked Add.
                            viewModel.RecordID = Interlocked.Increment(ref VariancesRecordID);
                            viewModel.RecordOperation = ControlEnumerations.FormMode.Add;

                            variancesList.Add(viewModel);
                            Variances.AllItems.Add(viewModel);
                        }

                        UpdateDemographicEffectiveValue(selectedDemographic, variancesList);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Marks the variance Delete and hides it; it stays in the cached list, so Export reports
        /// it while the effective value sum ignores it.
        /// </summary>
        protected override bool DeleteVarianceCore(DemographicVarianceViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            try
            {
                viewModel.RecordOperation = ControlEnumerations.FormMode.Delete;
                Variances.AllItems.Remove(viewModel);

                // The result of the recalculation is ignored, so the method returns true even when
                // nothing is selected.
                UpdateSelectedDemographicEffectiveValue();

                return true;
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }

            return false;
        }

        #endregion

        #region Effective Value methods

        /// <summary>
        /// Returns true only when a selected demographic with cached variances was found and
        /// recalculated.
        /// </summary>
        private bool UpdateSelectedDemographicEffectiveValue()
        {
            CustomerLocationDemographicViewModel selectedDemographic;
            List<DemographicVarianceViewModel> variancesList;
            if (TryGetSelectedDemographicVariances(out selectedDemographic, out variancesList))
            {
                UpdateDemographicEffectiveValue(selectedDemographic, variancesList);
                return true;
            }
            return false;
        }
        private void UpdateDemographicEffectiveValue(CustomerLocationDemographicViewModel demographic)
        {
            if (demographic == null)
                throw new ArgumentNullException("demographic");

            List<DemographicVarianceViewModel> variances;
            if (!VariancesCache.TryGetValue(demographic.RecordID, out variances))
                return;

            UpdateDemographicEffectiveValue(demographic, variances);
        }
        /// <summary>
        /// Effective value is the multiplier plus the sum of variances not marked Delete whose
        /// effective and expiry dates include today, with both bounds inclusive and only the date
        /// part compared.
        /// </summary>
        private void UpdateDemographicEffectiveValue(CustomerLocationDemographicViewModel demographic, IEnumerable<DemographicVarianceViewModel> variances)
        {
            if (demographic == null)
                throw new ArgumentNullException("demographic");
            if (variances == null)
                throw new ArgumentNullException("variances");

            //Determine if need to update effective value
            if (!GetIsDemographicEffectiveValueNeeded(demographic, variances))
                return;

            // E.g. multiplier 3 with variances +2 active today, -1 expired yesterday and +4 marked
            // Delete gives 3 + 2 = 5.
            demographic.EffectiveValue =
                  demographic.Multiplier
                + variances.Where(o => o.RecordOperation != ControlEnumerations.FormMode.Delete
                    && o.EffectiveDate.Date <= DateTime.Today
                    && DateTime.Today <= o.ExpiryDate.Date)
                    .Sum(o => o.Amount);
        }
        /// <summary>
        /// Returns true when the multiplier differs from its initial value or any variance carries
        /// an operation other than NA, which includes one marked Delete.
        /// </summary>
        private bool GetIsDemographicEffectiveValueNeeded(CustomerLocationDemographicViewModel demographic
            , IEnumerable<DemographicVarianceViewModel> variances)
        {
            if (demographic == null)
                throw new ArgumentNullException("demographic");
            if (variances == null)
                throw new ArgumentNullException("variances");

            //If the multiplier is unchanged and no variances were added, modified or deleted,
            //skip the effective value update
            if (demographic.Multiplier != demographic.InitialMultiplier)
            {
                return true;
            }
            else
            {
                // When this returns false, EffectiveValue keeps whatever value the demographic
                // already had.
                return variances.Any(o => o.RecordOperation != ControlEnumerations.FormMode.NA);
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// selectedDemographic is always set to the current selection, even when this returns
        /// false; variancesList is null whenever the result is false.
        /// </summary>
        private bool TryGetSelectedDemographicVariances(out CustomerLocationDemographicViewModel selectedDemographic
            , out List<DemographicVarianceViewModel> variancesList)
        {
            selectedDemographic = Demographics.SelectedItem;
            if (selectedDemographic != null
                && VariancesCache.TryGetValue(selectedDemographic.RecordID, out variancesList))
            {
                return true;
            }
            variancesList = null;
            return false;
        }

        #endregion
    }
}
