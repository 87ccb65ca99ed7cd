/*
 * Runs the gateway edit page of the payment setup wizard. Each time the page is activated it
 * builds an EditPaymentGatewayViewModel around a gateway model: a new default gateway in Add mode,
 * or one fetched from the server in Edit mode. For Interactive gateways it prefills that model
 * with credentials collected on earlier pages. The wizard's Next button runs the editor's
 * OKCommand and follows its can-execute state, and only when the editor closes with a true result
 * does the page record the gateway and call RaiseRequestNext. The EditPaymentGatewayViewModel
 * setter is where editors are attached, detached and disposed, and the Next and Back targets come
 * from the mode, type, vendor and sub-modes held on PaymentSetupWizardGatewayViewModel.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using static NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.ReflectionsEx;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.WPFs;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGEditGatewayViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// Backing field for the current editor; assign it only through the property so event
        /// handlers and disposal stay paired.
        /// </summary>
        private EditPaymentGatewayViewModel _EditPaymentGatewayViewModel = null;
        public EditPaymentGatewayViewModel EditPaymentGatewayViewModel
        {
            get
            {
                return _EditPaymentGatewayViewModel;
            }
            // Swapping editors detaches and disposes the old one before the new one is stored and
            // attached, and Next is re-evaluated because GetCanDoNextCommandCore depends on which
            // editor is current.
            private set
            {
                if (_EditPaymentGatewayViewModel != value)
                {
                    if (_EditPaymentGatewayViewModel != null)
                        DetachEditViewModel(_EditPaymentGatewayViewModel);
                    _EditPaymentGatewayViewModel = value;
                    if (value != null)
                        AttachEditViewModel(value);
                    OnPropertyChanged(() => EditPaymentGatewayViewModel);
                    RaiseNextCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Forwards the editor's OK can-execute changes so the wizard's Next button enables and
        /// disables in step with the editor's OK.
        /// </summary>
        private void EditPaymentGatewayViewModel_OKCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            RaiseNextCanExecuteChanged();
        }

        /// <summary>
        /// Handles the editor's close request; only a DialogResult of true moves on, while false or
        /// null leaves the page and the wizard state unchanged.
        /// </summary>
        private void EditPaymentGatewayViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            var viewModel = sender as EditPaymentGatewayViewModel;
            if (viewModel == null)
                return;

            if (e.DialogResult.HasValue && e.DialogResult.Value)
            {
                // After a successful add, the mode switches to Edit and the saved model becomes
                // SelectedGateway. Reactivating the page, for example after going Back, then
                // fetches that gateway by GatewayID instead of creating another default one.
                if (PaymentSetupWizardGatewayViewModel.SelectedGatewayMode == ControlEnumerations.FormMode.Add)
                {
                    PaymentSetupWizardGatewayViewModel.SelectedGatewayMode = ControlEnumerations.FormMode.Edit;
                    PaymentSetupWizardGatewayViewModel.SelectedGateway = viewModel.ActiveGateway.Model;
                }

                // Navigation happens here, not in DoNextCommandCore: a Next click only runs
                // OKCommand, and the page advances once the editor reports success through
                // RequestClose.
                RaiseRequestNext();
            }
        }

        /// <summary>
        /// Next must be re-evaluated when initialization starts or ends, because
        /// GetCanDoNextCommandCore returns false while IsInitializing is true.
        /// </summary>
        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();

            RaiseNextCanExecuteChanged();
        }

        /// <summary>
        /// Next delegates to the editor's OK command, whose RequestClose handler above decides
        /// whether to advance; with no editor the click does nothing.
        /// </summary>
        protected override void DoNextCommandCore()
        {
            var viewModel = EditPaymentGatewayViewModel;
            if (viewModel == null)
                return;

            viewModel.OKCommand.Execute();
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

        /// <summary>
        /// Next is enabled only when the page is not initializing, an editor exists, and that
        /// editor's OK command can execute.
        /// </summary>
        protected override bool GetCanDoNextCommandCore()
        {
            if (IsInitializing == true)
                return false;

            var viewModel = EditPaymentGatewayViewModel;
            if (viewModel == null)
                return false;

            return viewModel.OKCommand.CanExecute();
        }

        protected override bool GetCanDoBackCommandCore()
        {
            return true;
        }

        protected override bool GetCanDoRestartCommandCore()
        {
            return true;
        }

        /// <summary>
        /// Builds a fresh editor on every activation, after the base activation runs.
        /// </summary>
        protected override void OnPageActivated(GatewayPageType previousPageType)
        {
            base.OnPageActivated(previousPageType);

            // Stays null if the mode is neither Add nor Edit or the fetch fails; in those cases no
            // new editor is created and the current one is left in place.
            NORDABEX.UMS.Shared.Models.Gateway gateway = null;

            switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayMode)
            {
                case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Add:
                    // Add mode starts from the default model for the selected type, takes its
                    // vendor from CloneEx on the selected vendor, and gets three new
                    // GatewaySettings objects, which are the three settings groups filled further
                    // down.
                    gateway = EditPaymentGatewayViewModel.CreateDefaultGatewayModel(PaymentSetupWizardGatewayViewModel.SelectedGatewayType);
                    gateway.Vendor = PaymentSetupWizardGatewayViewModel.SelectedGatewayVendor.CloneEx();
                    gateway.EditGatewaySettings = new GatewaySettings();
                    gateway.EditCardPresentGatewaySettings = new GatewaySettings();
                    gateway.EditCYLAVELGatewaySettings = new GatewaySettings();
                    break;
                case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Edit:
                    try
                    {
                        // Edit mode loads the stored gateway through the IAdministration remote
                        // call; both handlers show the exception in a message box and leave
                        // gateway null.
                        gateway = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IAdministration, NORDABEX.UMS.Shared.Models.Gateway>(x => { return x.FetchPaymentGateway(PaymentSetupWizardGatewayViewModel.SelectedGateway.GatewayID); });
                    }
                    catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
                    {
                        this.ShowMessageBox(ex);
                    }
                    catch (Exception ex)
                    {
                        this.ShowMessageBox(ex);
                    }
                    break;
            }

            if (gateway != null)
            {
                var editPaymentGatewayViewModel = new EditPaymentGatewayViewModel() { LockGatewayVendor = true };

                // Data-annotation validation is turned off on the gateway view model and on each
                // of its three settings groups before any values are copied in.
                var viewModel = new GatewayViewModel(gateway)
                {
                    IsDataAnnotationValidationEnabled = false
                };
                viewModel.EditGatewaySettings.IsDataAnnotationValidationEnabled = false;
                viewModel.EditCardPresentGatewaySettings.IsDataAnnotationValidationEnabled = false;
                viewModel.EditCYLAVELGatewaySettings.IsDataAnnotationValidationEnabled = false;
                // Only Interactive gateways are prefilled from wizard values. Strings are copied
                // only when non-empty and form IDs only when greater than zero, so blank answers
                // never overwrite what the model already holds.
                if (PaymentSetupWizardGatewayViewModel.SelectedGatewayType == GatewayType.Interactive)
                {
                    switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayVendorEnum)
                    {
                        // AuthorizeNET: the card-not-present login and key fill the main settings,
                        // and the card-present pair fills card-present settings only when
                        // SelectedCPMode is Add. Example: CNPLoginID "a", CPLoginID "" and CPMode
                        // Add give main UserName "a" and leave card-present UserName untouched.
                        case AuthorizeNET:
                            if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.CNPLoginID) == false)
                                viewModel.EditGatewaySettings.UserName = PaymentSetupWizardGatewayViewModel.CNPLoginID;

                            if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.CNPTransactionKey) == false)
                                viewModel.EditGatewaySettings.Password = PaymentSetupWizardGatewayViewModel.CNPTransactionKey;

                            if (PaymentSetupWizardGatewayViewModel.SelectedCPMode == ControlEnumerations.FormMode.Add)
                            {
                                if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.CPLoginID) == false)
                                    viewModel.EditCardPresentGatewaySettings.UserName = PaymentSetupWizardGatewayViewModel.CPLoginID;

                                if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.CPTransactionKey) == false)
                                    viewModel.EditCardPresentGatewaySettings.Password = PaymentSetupWizardGatewayViewModel.CPTransactionKey;
                            }
                            break;
                        // USAePay uses one key, PIN and form link for both groups: each non-empty
                        // value fills the main settings and, when SelectedCPMode is Add, the
                        // card-present settings as well.
                        case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.USAePay:
                            {
                                if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.USAePayKeyValue) == false)
                                {
                                    viewModel.EditGatewaySettings.UserName = PaymentSetupWizardGatewayViewModel.USAePayKeyValue;

                                    if (PaymentSetupWizardGatewayViewModel.SelectedCPMode == ControlEnumerations.FormMode.Add)
                                        viewModel.EditCardPresentGatewaySettings.UserName = PaymentSetupWizardGatewayViewModel.USAePayKeyValue;
                                }

                                if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.USAePayPINValue) == false)
                                {
                                    viewModel.EditGatewaySettings.Password = PaymentSetupWizardGatewayViewModel.USAePayPINValue;

                                    if (PaymentSetupWizardGatewayViewModel.SelectedCPMode == ControlEnumerations.FormMode.Add)
                                        viewModel.EditCardPresentGatewaySettings.Password = PaymentSetupWizardGatewayViewModel.USAePayPINValue;
                                }

                                if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.USAePayPaymentFormLink) == false)
                                {
                                    viewModel.EditGatewaySettings.HostAddress = PaymentSetupWizardGatewayViewModel.USAePayPaymentFormLink;

                                    if (PaymentSetupWizardGatewayViewModel.SelectedCPMode == ControlEnumerations.FormMode.Add)
                                        viewModel.EditCardPresentGatewaySettings.HostAddress = PaymentSetupWizardGatewayViewModel.USAePayPaymentFormLink;
                                }
                                break;
                            }
                        // Soltera fills the main settings with login, host, API key and both form
                        // IDs; the API key comes from CPAPIAccessKey even though this is the main
                        // group.
                        case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.Soltera:
                            {
                                if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.CNPLoginID) == false)
                                    viewModel.EditGatewaySettings.UserName = PaymentSetupWizardGatewayViewModel.CNPLoginID;

                                if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.SolteraHostAddress) == false)
                                    viewModel.EditGatewaySettings.HostAddress = PaymentSetupWizardGatewayViewModel.SolteraHostAddress;

                                if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.CPAPIAccessKey) == false)
                                    viewModel.EditGatewaySettings.APIAccessKey = PaymentSetupWizardGatewayViewModel.CPAPIAccessKey;

                                if (PaymentSetupWizardGatewayViewModel.CNPFormID > 0)
                                    viewModel.EditGatewaySettings.FormID = PaymentSetupWizardGatewayViewModel.CNPFormID;

                                if (PaymentSetupWizardGatewayViewModel.CPStoreFormID > 0)
                                    viewModel.EditGatewaySettings.StoreFormID = PaymentSetupWizardGatewayViewModel.CPStoreFormID;
                                // The card-present copy takes host, login and both form IDs, but
                                // not the API access key that the main and web groups receive.
                                if (PaymentSetupWizardGatewayViewModel.SelectedCPMode == ControlEnumerations.FormMode.Add)
                                {

                                    if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.SolteraHostAddress) == false)
                                        viewModel.EditCardPresentGatewaySettings.HostAddress = PaymentSetupWizardGatewayViewModel.SolteraHostAddress;

                                    if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.CNPLoginID) == false)
                                        viewModel.EditCardPresentGatewaySettings.UserName = PaymentSetupWizardGatewayViewModel.CNPLoginID;

                                    if (PaymentSetupWizardGatewayViewModel.CNPFormID > 0)
                                        viewModel.EditCardPresentGatewaySettings.FormID = PaymentSetupWizardGatewayViewModel.CNPFormID;

                                    if (PaymentSetupWizardGatewayViewModel.CPStoreFormID > 0)
                                        viewModel.EditCardPresentGatewaySettings.StoreFormID = PaymentSetupWizardGatewayViewModel.CPStoreFormID;
                                }

                                // Web payment settings are filled only when SelectedCYLAVELMode is Add
                                // and reuse the same login, host, key and form IDs.
                                if (PaymentSetupWizardGatewayViewModel.SelectedCYLAVELMode == ControlEnumerations.FormMode.Add)
                                {

                                    if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.CNPLoginID) == false)
                                        viewModel.EditCYLAVELGatewaySettings.UserName = PaymentSetupWizardGatewayViewModel.CNPLoginID;

                                    if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.SolteraHostAddress) == false)
                                        viewModel.EditCYLAVELGatewaySettings.HostAddress = PaymentSetupWizardGatewayViewModel.SolteraHostAddress;

                                    if (string.IsNullOrEmpty(PaymentSetupWizardGatewayViewModel.CPAPIAccessKey) == false)
                                        viewModel.EditCYLAVELGatewaySettings.APIAccessKey = PaymentSetupWizardGatewayViewModel.CPAPIAccessKey;

                                    if (PaymentSetupWizardGatewayViewModel.CNPFormID > 0)
                                        viewModel.EditCYLAVELGatewaySettings.FormID = PaymentSetupWizardGatewayViewModel.CNPFormID;

                                    if (PaymentSetupWizardGatewayViewModel.CPStoreFormID > 0)
                                        viewModel.EditCYLAVELGatewaySettings.StoreFormID = PaymentSetupWizardGatewayViewModel.CPStoreFormID;
                                }
                                // The enclosing block already requires SelectedGatewayType to be
                                // Interactive; this check reads the built view model's own type,
                                // and when it is Interactive the StoreFormID field is shown in all
                                // three settings groups.
                                if (viewModel.GatewayType.GatewayType == GatewayType.Interactive)
                                {
                                    viewModel.EditGatewaySettings.ShowStoreFormID = true;
                                    viewModel.EditCardPresentGatewaySettings.ShowStoreFormID = true;
                                    viewModel.EditCYLAVELGatewaySettings.ShowStoreFormID = true;
                                }

                            }
                            break;
                        // Other vendors get no prefill and keep the model's values.
                        default:
                            break;
                    }
                }

                // Company associations from the wizard are passed in only in Add mode; in Edit
                // mode CompanyAssociations is not set here.
                editPaymentGatewayViewModel.ActiveGateway = viewModel;
                if (PaymentSetupWizardGatewayViewModel.SelectedGatewayMode == ControlEnumerations.FormMode.Add)
                    editPaymentGatewayViewModel.CompanyAssociations = PaymentSetupWizardGatewayViewModel.SelectedGatewayCompanies.ToArray();

                // InitializeAsync is started without being awaited, so the editor is attached and
                // exposed while its initialization may still be running; IsInitializing guards the
                // navigation checks meanwhile.
                editPaymentGatewayViewModel.InitializeAsync();

                EditPaymentGatewayViewModel = editPaymentGatewayViewModel;
            }
        }

        /// <summary>
        /// The editor is released only when leaving toward this page's next page type. Going Back
        /// keeps it, and the next activation replaces it through the setter, which disposes it
        /// then.
        /// </summary>
        protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
        {
            if (nextPageType == GetNextPageType())
                EditPaymentGatewayViewModel = null;

            base.OnPageDeactivated(nextPageType, e);
        }

        /// <summary>
        /// Interactive gateways go on to the hosted payment form test and Transactional ones
        /// finish; any other type returns EditGateway, which keeps the wizard on this page.
        /// </summary>
        protected override GatewayPageType GetNextPageTypeCore()
        {
            switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayType)
            {
                case GatewayType.Interactive:
                    return GatewayPageType.TestHostedPaymentForm;
                case GatewayType.Transactional:
                    return GatewayPageType.Finished;
                default:
                    return GatewayPageType.EditGateway;
            }
        }

        /// <summary>
        /// Example: Add with Transactional goes back to ChooseGatewayCompanies, Edit with
        /// Transactional goes back to ListGateways, and Interactive in either mode goes to the
        /// vendor page chosen below. Any other combination falls through to EditGateway.
        /// </summary>
        protected override GatewayPageType GetBackPageTypeCore()
        {
            switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayMode)
            {
                case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Add:
                    switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayType)
                    {
                        case GatewayType.Interactive:
                            return GetCreditCardBackPageType();
                        case GatewayType.Transactional:
                            return GatewayPageType.ChooseGatewayCompanies;
                    }
                    break;
                case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Edit:
                    switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayType)
                    {
                        case GatewayType.Interactive:
                            return GetCreditCardBackPageType();
                        case GatewayType.Transactional:
                            return GatewayPageType.ListGateways;
                    }
                    break;
            }

            return GatewayPageType.EditGateway;
        }

        /// <summary>
        /// Picks the vendor page that precedes this one. For AuthorizeNET it uses SelectedCPMode:
        /// None gives AuthNetChooseCP and Add gives AuthNetCPTransactionKey. For USAePay it uses
        /// SelectedKeyMode: Add or Edit gives USAePayConfigureForm and View gives
        /// USAePayChooseNewExistingKey. For Soltera, SelectedKeyMode None or Add gives
        /// SolteraChooseCNP, and every unmatched case returns EditGateway.
        /// </summary>
        private GatewayPageType GetCreditCardBackPageType()
        {
            switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayVendorEnum)
            {
                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.AuthorizeNET:
                    switch (PaymentSetupWizardGatewayViewModel.SelectedCPMode)
                    {
                        case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.None:
                            return GatewayPageType.AuthNetChooseCP;
                        case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Add:
                            return GatewayPageType.AuthNetCPTransactionKey;
                    }
                    break;
                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.USAePay:
                    switch (PaymentSetupWizardGatewayViewModel.SelectedKeyMode)
                    {
                        case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Add:
                        case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Edit:
                            return GatewayPageType.USAePayConfigureForm;
                        case UMS.FWK.UI.ControlEnumerations.FormMode.View:
                            return GatewayPageType.USAePayChooseNewExistingKey;
                    }
                    break;
                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.Soltera:
                    switch (PaymentSetupWizardGatewayViewModel.SelectedKeyMode)
                    {
                        case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.None:
                            return GatewayPageType.SolteraChooseCNP;
                        case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Add:
                            return GatewayPageType.SolteraChooseCNP;
                    }
                    break;
            }

            return GatewayPageType.EditGateway;
        }

        /// <summary>
        /// Subscribes to the editor's close request and OK can-execute changes; throws on null,
        /// although the setter only passes non-null editors.
        /// </summary>
        private void AttachEditViewModel(EditPaymentGatewayViewModel editViewModel)
        {
            if (editViewModel == null)
                throw new ArgumentNullException(nameof(editViewModel));

            editViewModel.RequestClose += EditPaymentGatewayViewModel_RequestClose;
            editViewModel.OKCommand.CanExecuteChanged += EditPaymentGatewayViewModel_OKCommand_CanExecuteChanged;
        }

        /// <summary>
        /// Unsubscribes the same two handlers and then disposes the editor, so the page owns each
        /// editor it holds and a replaced editor must not be reused.
        /// </summary>
        private void DetachEditViewModel(EditPaymentGatewayViewModel editViewModel)
        {
            if (editViewModel == null)
                throw new ArgumentNullException(nameof(editViewModel));

            editViewModel.RequestClose -= EditPaymentGatewayViewModel_RequestClose;
            editViewModel.OKCommand.CanExecuteChanged -= EditPaymentGatewayViewModel_OKCommand_CanExecuteChanged;

            editViewModel.Dispose();
        }

        /// <summary>
        /// The description text depends on the gateway mode, with separate resources for Add and
        /// Edit; any other mode yields null.
        /// </summary>
        protected override string GetDescriptionCore()
        {
            switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayMode)
            {
                case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Add: return ResourceHolder.GetString(@"PaymentSetupWizard.EditGateway.Description.Add");
                case NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode.Edit: return ResourceHolder.GetString(@"PaymentSetupWizard.EditGateway.Description.Edit");
                default: return null;
            }
        }

        /// <summary>
        /// Because Description depends on SelectedGatewayMode, a change to that group property
        /// raises a change notification for Description. This includes the switch from Add to Edit
        /// after a successful save.
        /// </summary>
        protected override void OnFrameWizardGroupPropertyChanged(NORDABEX.UMS.Client.ViewModels.Wizards.Frames.IFrameWizardGroupViewModel groupViewModel, PropertyChangedEventArgs e)
        {
            base.OnFrameWizardGroupPropertyChanged(groupViewModel, e);

            if (e.PropertyName == @"SelectedGatewayMode")
                OnPropertyChanged(() => Description);
        }

        /// <summary>
        /// Clearing through the setter detaches and disposes the editor before the base disposal
        /// runs.
        /// </summary>
        protected override void OnDispose()
        {
            EditPaymentGatewayViewModel = null;

            base.OnDispose();
        }
    }
}
