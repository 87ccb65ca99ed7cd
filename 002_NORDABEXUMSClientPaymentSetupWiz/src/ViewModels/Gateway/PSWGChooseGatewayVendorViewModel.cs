/*
 * Lets the user pick one payment gateway vendor from a sorted list that is narrowed to vendors
 * matching the wizard's shared SelectedGatewayType (credit card or eCheck). Vendors are reloaded
 * from the administration service on each initialization. The filter and the pick command both
 * read the shared gateway type, so a change to it re-filters the list and re-checks the command.
 * Picking a vendor stores it locally and calls RaiseRequestNext. The pick is copied into the
 * shared wizard model only when the page is left toward its next page.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGChooseGatewayVendorViewModel : PSWGPageViewModelBase
    {
        #region Fields

        /// <summary>
        /// Holds the local pick. It reaches the shared wizard model only in OnPageDeactivated.
        /// </summary>
        private GatewayVendor _SelectedGatewayVendor;

        private readonly DelegateCommand<GatewayVendor> _SetGatewayVendorCommand;
        private readonly ObservableCollectionFilterConditionsViewModel<GatewayVendor> _AvailableGatewayVendors;

        #endregion

        #region Properties

        public GatewayVendor SelectedGatewayVendor
        {
            get { return _SelectedGatewayVendor; }
            private set
            {
                // Skips the assignment and the change notification when the same vendor is set
                // again, for example on repeated clicks.
                if(_SelectedGatewayVendor == value)
                    return;

                _SelectedGatewayVendor = value;
                OnPropertyChanged(() => SelectedGatewayVendor);
            }
        }

        public ObservableCollectionFilterConditionsViewModel<GatewayVendor> AvailableGatewayVendors
        {
            get { return _AvailableGatewayVendors; }
        }

        public ICommand SetGatewayVendorCommand
        {
            get { return _SetGatewayVendorCommand; }
        }

        #endregion

        #region Constructors

        public PSWGChooseGatewayVendorViewModel()
        {
            _SetGatewayVendorCommand = new DelegateCommand<GatewayVendor>(DoSetGatewayVendorCommand, CanDoSetGatewayVendorCommand);

            _AvailableGatewayVendors = new ObservableCollectionFilterConditionsViewModel<GatewayVendor>();
            _AvailableGatewayVendors.AllItemsView.SortDescriptions.Add(new SortDescription("VendorName", ListSortDirection.Ascending));
            // The list shows only items this filter accepts; the sort by VendorName applies to the
            // unfiltered AllItemsView.
            _AvailableGatewayVendors.AdditionalFilter = AvailableGatewayVendors_AdditionalFilter;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns false for non-GatewayVendor items and for any gateway type other than CreditCard
        /// or ECheck. For example, with ECheck selected, a vendor with IsCreditCardGateway true and
        /// IseCheckGateway false is hidden. The same rule is repeated in IsValidGatewayVendor, so
        /// the two must change together.
        /// </summary>
        private bool AvailableGatewayVendors_AdditionalFilter(object item)
        {
            GatewayVendor gatewayVendor = item as GatewayVendor;

            if(gatewayVendor == null)
                return false;

            switch(PaymentSetupWizardGatewayViewModel.SelectedGatewayType)
            {
                case GatewayType.CreditCard:
                    return gatewayVendor.IsCreditCardGateway;

                case GatewayType.ECheck:
                    return gatewayVendor.IseCheckGateway;
            }

            return false;
        }

        #endregion

        #region Overrides

        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);

            // Clears the list first so re-initializing does not add the vendors a second time.
            AvailableGatewayVendors.ClearItems();

            using(RemoteObjects.Setup<IAdministration>())
            {
                ModelCollection<GatewayVendor> gatewayVendors = RemoteObjects.Invoke<IAdministration, ModelCollection<GatewayVendor>>(x => x.ListGatewayVendors());
                AvailableGatewayVendors.AllItems.AddRange(gatewayVendors);
            }
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();

            // Command availability depends on IsInitializing, so it is re-checked whenever that
            // flag flips.
            RaiseSetGatewayVendorEvents();
        }

        internal override void OnReset()
        {
            base.OnReset();

            SelectedGatewayVendor = null;
        }

        private void DoSetGatewayVendorCommand(GatewayVendor gatewayVendor)
        {
            // Re-checks the guard because Execute can be called directly, bypassing CanExecute.
            if(CanDoSetGatewayVendorCommand(gatewayVendor) == false)
                return;

            SelectedGatewayVendor = gatewayVendor;
            RaiseRequestNext();
        }

        private bool CanDoSetGatewayVendorCommand(GatewayVendor gatewayVendor)
        {
            // Rejects null, vendors of the wrong type, and any pick while the page is still
            // loading.
            return IsInitializing == false && IsValidGatewayVendor(gatewayVendor);
        }

        private bool IsValidGatewayVendor(GatewayVendor gatewayVendor)
        {
            return gatewayVendor != null &&
                (PaymentSetupWizardGatewayViewModel.SelectedGatewayType == GatewayType.CreditCard && gatewayVendor.IsCreditCardGateway ||
                 PaymentSetupWizardGatewayViewModel.SelectedGatewayType == GatewayType.ECheck && gatewayVendor.IseCheckGateway);
        }

        private void RaiseSetGatewayVendorEvents()
        {
            _SetGatewayVendorCommand.RaiseCanExecuteChanged();
        }

        protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
        {
            // Writes the pick to the shared model only when moving forward; going back or
            // restarting leaves the shared value as it was.
            if(nextPageType == GetNextPageType())
                PaymentSetupWizardGatewayViewModel.SelectedGatewayVendor = SelectedGatewayVendor;

            base.OnPageDeactivated(nextPageType, e);
        }

        protected override void OnFrameWizardGroupPropertyChanged(UMS.Client.ViewModels.Wizards.Frames.IFrameWizardGroupViewModel groupViewModel, PropertyChangedEventArgs e)
        {
            base.OnFrameWizardGroupPropertyChanged(groupViewModel, e);

            // The visible list and the command both depend on the gateway type, so a change to it
            // re-evaluates the command and re-applies the filter.
            if(e.PropertyName == Reflections.GetPropertyName(() => PaymentSetupWizardGatewayViewModel.SelectedGatewayType))
            {
                RaiseSetGatewayVendorEvents();
                AvailableGatewayVendors.ApplyFilter();
            }
        }

        protected override GatewayPageType GetNextPageTypeCore()
        {
            return GatewayPageType.ChooseGatewayCompanies;
        }

        /// <summary>
        /// Retraces the forward route. CreditCard with relay mode New goes back to
        /// ChooseConfigureRelayServer. CreditCard with Existing goes back to TestRelayServer.
        /// CreditCard with any other mode goes back to ListGateways. Every other gateway type goes
        /// back to ChooseGatewayType.
        /// </summary>
        protected override GatewayPageType GetBackPageTypeCore()
        {
            if(PaymentSetupWizardGatewayViewModel.SelectedGatewayType == GatewayType.CreditCard)
            {
                switch(PaymentSetupWizardGatewayViewModel.SelectedRelayServerMode)
                {
                    case FWK.UI.ControlEnumerations.FormMode.New:
                        return GatewayPageType.ChooseConfigureRelayServer;

                    case FWK.UI.ControlEnumerations.FormMode.Existing:
                        return GatewayPageType.TestRelayServer;
                }

                return GatewayPageType.ListGateways;
            }

            return GatewayPageType.ChooseGatewayType;
        }

        protected override bool GetCanDoBackCommandCore()
        {
            return true;
        }

        protected override bool GetCanDoRestartCommandCore()
        {
            return true;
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
            return ResourceHolder.GetString("PaymentSetupWizard.ChooseGatewayVendor.Description");
        }

        #endregion
    }
}
