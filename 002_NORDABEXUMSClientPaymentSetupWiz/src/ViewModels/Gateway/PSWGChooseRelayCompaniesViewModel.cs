/*
 * Lets the user move companies from an "available" left list to a "chosen" right list, both sorted
 * by DisplayName. It uses a MoveLeftRightViewModel. On initialization every company is loaded from
 * the administration service into the left side. Next is enabled only while at least one company
 * sits on the right and loading has finished. Changes to the right side and to IsInitializing
 * re-evaluate Next. Moves are blocked during loading. When leaving toward the next page, the right
 * side's company models are written to the shared wizard model as SelectedRelayCompanies.
 */
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Collections.Specialized;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;

using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGChooseRelayCompaniesViewModel : PSWGPageViewModelBase
    {
        #region Fields

        private readonly MoveLeftRightViewModel<SelectableCompanyViewModel> _MoveCompaniesViewModel;

        #endregion

        #region Properties

        public MoveLeftRightViewModel<SelectableCompanyViewModel> MoveCompaniesViewModel
        {
            get { return _MoveCompaniesViewModel; }
        }

        #endregion
        
        #region Constructors

        public PSWGChooseRelayCompaniesViewModel()
        {
            _MoveCompaniesViewModel = new MoveLeftRightViewModel<SelectableCompanyViewModel>();

            _MoveCompaniesViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            _MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));

            _MoveCompaniesViewModel.CanMove += Companies_MoveViewModel_CanMove;
            // Next depends on the right side being non-empty, so its changes must trigger a
            // re-check.
            _MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItemsCollectionChanged += Companies_RightSideItemsFilterConditions_AllItemsCollectionChanged;
        }
        #endregion

        #region Private Methods

        private void Companies_RightSideItemsFilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove re-check Next; other actions such as Reset or Replace do not
            // trigger it here.
            switch(e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                    RaiseNextCanExecuteChanged();
                    break;
            }
        }

        private void Companies_MoveViewModel_CanMove(object sender, CancelEventArgs e)
        {
            // Cancels every move while the page is loading, so the lists cannot change mid-load.
            e.Cancel = IsInitializing;
        }

        #endregion

        #region Overrides

        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);

            // Empties both sides so re-initializing does not duplicate companies.
            MoveCompaniesViewModel.ClearAllItems();

            using(RemoteObjects.Setup<IAdministration>())
            {
                ModelCollection<Company> companies = RemoteObjects.Invoke<IAdministration, ModelCollection<Company>>(x => x.ListAllCompaniesWithLogos());

                // Defers view updates while the companies are added in bulk, then applies the
                // filter once afterwards.
                using(MoveCompaniesViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                    MoveCompaniesViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(companies.Select((o) => new SelectableCompanyViewModel(o)));
            }

            MoveCompaniesViewModel.LeftSideItemsFilterConditions.ApplyFilter();
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();

            RaiseNextCanExecuteChanged();
        }

        internal override void OnReset()
        {
            base.OnReset();

            // Returns every chosen company to the left side. ToArray takes a copy because moving
            // items changes the right side collection.
            MoveCompaniesViewModel.ForceMoveLeft(MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItems.ToArray());
        }

        protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
        {
            // Only a forward move publishes the chosen companies; Back and Restart leave the
            // shared value unchanged.
            if(nextPageType == GetNextPageType())
                PaymentSetupWizardGatewayViewModel.SelectedRelayCompanies = MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItems.Select(o =>o.Model).ToArray();

            base.OnPageDeactivated(nextPageType, e);
        }

        protected override GatewayPageType GetNextPageTypeCore()
        {
            return GatewayPageType.EditRelayClient;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            return GatewayPageType.EditRelayServer;
        }

        protected override bool GetCanDoNextCommandCore()
        {
            // For example, with two companies on the right and loading finished, Next is enabled.
            // With an empty right side, it stays disabled.
            return IsInitializing == false && MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItems.Any();
        }

        protected override bool GetCanDoBackCommandCore()
        {
            return true;
        }

        protected override bool GetCanDoRestartCommandCore()
        {
            return true;
        }

        protected override Visibility GetNextButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override Visibility GetBackButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override Visibility GetRestartButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override string GetDescriptionCore()
        {
            return ResourceHolder.GetString("PaymentSetupWizard.ChooseRelayCompanies.Description");
        }

        #endregion
    }
}
