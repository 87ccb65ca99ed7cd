/*
 * Runs the usage allowance tab of a rate form. Initialize fetches the lookup lists and the
 * allowance detail, which is a copy of another rate's, an existing rate's, or a new one, and wraps
 * them in a view model. The view reaches that view model through this controller, its data
 * context. Every view model property change, and each add or delete of a penalty demographic,
 * calls FormsView.NotifyStateChange. Penalty demographics sit in two parallel lists, the model's
 * and the view model's, and the commands change both together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Rubs;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    public class RateUsageAllowanceController : UmsFormControllerBase<RateUsageAllowanceViewModel>
    {
        /// <summary>
        /// Set once by the constructor; a value above zero counts as set, and Initialize checks
        /// _cloneRateID before _rateID.
        /// </summary>
        private int _rateID;
        private int _cloneRateID;

        private DelegateCommand _deleteCommand;
        private DelegateCommand _addCommand;

        public RateUsageAllowanceController(IUmsView uView, Services.IUmsMessageService uMsgSvc, Services.IUmsErrorService uErrSvc, int rateID, int cloneRateID) : base(uView, uMsgSvc, uErrSvc)
        {
            _rateID = rateID;
            _cloneRateID = cloneRateID;

            // Each command is paired with its can-execute check, which decides when the view may
            // run it.
            _addCommand = new DelegateCommand(AddPenaltyDemographic, CanAddPenaltyDemographic);
            _deleteCommand = new DelegateCommand(DeletePenaltyDemographic, CanDeletePenaltyDemographic);
        }

        /// <summary>
        /// Initialize must run before the commands or CanSave are used, because they read
        /// ViewModel, which is only assigned here.
        /// </summary>
        public override bool Initialize()
        {
            // Load all the boiler plate data
            var data = RemoteObjects.Invoke<IRates2, IList<ModelCollection<ModelBase>>>(r => r.PreLoadRateUsageAllowanceData(NORDABEXInit.CompanyID));

            RateUsageAllowance rateUsageAllowance = null;
            // For a clone, the source rate's allowance is fetched and then detached: RateID is
            // zeroed, UserAltered becomes the current user and RowVersion is emptied, so the copy
            // is not tied to the source rate's record. With both IDs at 0, an empty allowance is
            // created.
            if (_cloneRateID > 0)
            {
                rateUsageAllowance = RemoteObjects.Invoke<IRates2, RateUsageAllowance>(r => r.FetchRateUsageAllowanceDetail(_cloneRateID));
                rateUsageAllowance.RateID = 0;
                rateUsageAllowance.UserAltered = AccessManager.UserIDNo;
                rateUsageAllowance.RowVersion = new byte[] { };
            }
            else if (_rateID > 0)
            {
                rateUsageAllowance = RemoteObjects.Invoke<IRates2, RateUsageAllowance>(r => r.FetchRateUsageAllowanceDetail(_rateID));
            }
            else
            {
                rateUsageAllowance = new RateUsageAllowance();
            }

            var rateUsageAllowanceViewModel = new RateUsageAllowanceViewModel(rateUsageAllowance);

            // The preload result is read by position: index 0 holds rollover types, 1 overage
            // penalties, 2 aggregations and 3 demographic items. If the lists come back in another
            // order, Cast throws InvalidCastException.
            rateUsageAllowanceViewModel.AvailableDemographics = new DemographicItemViewModelCollection(data[3].Cast<DemographicItem>());
            rateUsageAllowanceViewModel.AvailableAggregations = new AggregationViewModelCollection(data[2].Cast<Aggregation>());
            rateUsageAllowanceViewModel.AvailableOveragePenalties = new OveragePenaltyViewModelCollection(data[1].Cast<OveragePenalty>());
            rateUsageAllowanceViewModel.AvailableUsageRolloverTypes = new UsageRolloverViewModelCollection(data[0].Cast<UsageRollover>());

            ViewModel = rateUsageAllowanceViewModel;
            // The view binds to the controller rather than the view model, so it reaches
            // AddCommand and DeleteCommand here and the data through ViewModel.
            View.DataContext = this;
            ViewModel.PropertyChanged += (o, pe) => { FormsView.NotifyStateChange(); };

            return true;
        }

        /// <summary>
        /// The usage allowance is saved with its rate: the tab page hands the model to the rate form.
        /// </summary>
        public override bool Save()
        {
            throw new NotSupportedException();
        }

        public override bool CanSave
        {
            get
            {
                // When the base check fails, all view model properties are re-announced so bound
                // controls refresh, and then false is returned.
                if (base.CanSave)
                    return true;
                ViewModel.NotifyAllPropertiesChanged();
                return false;
            }
        }

        private void AddPenaltyDemographic()
        {
            // One new model instance goes into the model's list and, wrapped, into the view
            // model's list, so both lists refer to the same entry.
            var newModel = new RateOveragePenaltyDemographic();

            ViewModel.Model.PenaltyDemographics.Add(newModel);
            ViewModel.PenaltyDemographics.Add(new RateOveragePenaltyDemographicViewModel(newModel));

            FormsView.NotifyStateChange();
        }

        private bool CanAddPenaltyDemographic()
        {
            // Adding stops at the available count; with 5 demographic items at most 5
            // penalties can be added.
            return ViewModel.PenaltyDemographics.Count < ViewModel.AvailableDemographics.Count;
        }

        private void DeletePenaltyDemographic()
        {
            // Deletion works by the selected demographic item ID: the first entry with that ID is
            // taken from each list. If none matches, FirstOrDefault gives null and the Contains
            // check leaves that list unchanged. When two entries share an ID, only the first is
            // removed.
            var demographicItemID = ViewModel.SelectedDemographicItemID;

            var modelToDelete = ViewModel.Model.PenaltyDemographics.FirstOrDefault(p => p.DemographicItemID == demographicItemID);
            var viewModelToDelete = ViewModel.PenaltyDemographics.FirstOrDefault(p => p.DemographicItemID == demographicItemID);

            if (ViewModel.Model.PenaltyDemographics.Contains(modelToDelete))
                ViewModel.Model.PenaltyDemographics.Remove(modelToDelete);

            if (ViewModel.PenaltyDemographics.Contains(viewModelToDelete))
                ViewModel.PenaltyDemographics.Remove(viewModelToDelete);

            FormsView.NotifyStateChange();
        }

        private bool CanDeletePenaltyDemographic()
        {
            return ViewModel.CanDeletePenaltyDemographics;
        }

        public ICommand AddCommand => _addCommand;

        public ICommand DeleteCommand => _deleteCommand;
    }
}
