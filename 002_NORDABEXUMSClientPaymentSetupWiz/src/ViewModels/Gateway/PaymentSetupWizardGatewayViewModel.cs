/*
 * Coordinates a multi-page payment gateway setup wizard, covering Authorize.Net, USAePay and
 * Soltera paths plus relay server setup. It owns one page view model per GatewayPageType and holds
 * the shared selections those pages read and write, such as gateway mode, type and vendor, chosen
 * companies, relay credentials and vendor keys and IDs. Every setter is internal, so only code in
 * this assembly can change the shared state, and each setter raises a change notification only
 * when the value actually differs. Initialization and refresh recompute whether relay credentials
 * exist on the server. ResetSavedValues starts a refresh, clears every shared value to its default
 * and then tells each page to reset itself.
 */
using NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using System;
using System.Collections.Generic;
using System.Linq;
using PaymentGatewayVendor = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	/// <summary>
	/// Group view model whose page keys are GatewayPageType values; the base class handles page
	/// registration, refresh state and the default page.
	/// </summary>
	public class PaymentSetupWizardGatewayViewModel : PaymentSetupWizardGroupViewModelBase<GatewayPageType>
	{
		/// <summary>
		/// One readonly page view model per page type, created once in the constructor and reused
		/// for the lifetime of the wizard; ResetSavedValues calls OnReset on the pages instead of
		/// recreating them.
		/// </summary>
		private readonly PSWGHomeViewModel PSWGHomeViewModel;
		private readonly PSWGChooseGatewayTypeViewModel PSWGChooseGatewayTypeViewModel;
		private readonly PSWGChooseGatewayVendorViewModel PSWGChooseGatewayVendorViewModel;
		private readonly PSWGChooseGatewayCompaniesViewModel PSWGChooseGatewayCompaniesViewModel;
		private readonly PSWGTestHostedPaymentFormViewModel PSWGTestHostedPaymentFormViewModel;
		private readonly PSWGEditGatewayViewModel PSWGEditGatewayViewModel;
		private readonly PSWGFinishedViewModel PSWGFinishedViewModel;
		private readonly PSWGListGatewaysViewModel PSWGListGatewaysViewModel;
		private readonly PSWGChooseConfigureRelayServerViewModel PSWGChooseConfigureRelayServerViewModel;
		private readonly PSWGEditRelayServerViewModel PSWGEditRelayServerViewModel;
		private readonly PSWGChooseRelayCompaniesViewModel PSWGChooseRelayCompaniesViewModel;
		private readonly PSWGEditRelayClientViewModel PSWGEditRelayClientViewModel;
		private readonly PSWGTestRelayServerViewModel PSWGTestRelayServerViewModel;
		private readonly PSWGUSAePayChooseNewExistingKeyViewModel PSWGUSAePayChooseNewExistingKeyViewModel;
		private readonly PSWGUSAePayChooseCPViewModel PSWGUSAePayChooseCPViewModel;
		private readonly PSWGUSAePayConfigureSourceKeyViewModel PSWGUSAePayConfigureSourceKeyViewModel;
		private readonly PSWGUSAePayCopyKeyValueViewModel PSWGUSAePayCopyKeyValueViewModel;
		private readonly PSWGUSAePayConfigureFormViewModel PSWGUSAePayConfigureFormViewModel;
		private readonly PSWGAuthNetChooseCNPViewModel PSWGAuthNetChooseCNPViewModel;
		private readonly PSWGAuthNetChooseCPViewModel PSWGAuthNetChooseCPViewModel;
		private readonly PSWGAuthNetCNPLoginViewModel PSWGAuthNetCNPLoginViewModel;
		private readonly PSWGAuthNetCNPSilentPostViewModel PSWGAuthNetCNPSilentPostViewModel;
		private readonly PSWGAuthNetCNPTransactionKeyViewModel PSWGAuthNetCNPTransactionKeyViewModel;
		private readonly PSWGAuthNetCPCopyUrlViewModel PSWGAuthNetCPCopyUrlViewModel;
		private readonly PSWGAuthNetCPLoginViewModel PSWGAuthNetCPLoginViewModel;
		private readonly PSWGAuthNetCPSilentPostViewModel PSWGAuthNetCPSilentPostViewModel;
		private readonly PSWGAuthNetCPTransactionKeyViewModel PSWGAuthNetCPTransactionKeyViewModel;
		private readonly PSWGSolteraChooseCNPViewModel PSWGSolteraChooseCNPViewModel;
		private readonly PSWGSolteraChooseCPViewModel PSWGSolteraChooseCPViewModel;
		private readonly PSWGSolteraCNPLoginViewModel PSWGSolteraCNPLoginViewModel;
		private readonly PSWGSolteraCPLoginViewModel PSWGSolteraCPLoginViewModel;
		private readonly PSWGSolteraCNPAgentToolsViewModel PSWGSolteraCNPAgentToolsViewModel;
		private readonly PSWGSolteraCNPToolsViewModel PSWGSolteraCNPToolsViewModel;
		private readonly PSWGSolteraCNPManageAccountsViewModel PSWGSolteraCNPManageAccountsViewModel;
		private readonly PSWGSolteraCNPHPFViewModel PSWGSolteraCNPHPFViewModel;
		private readonly PSWGSolteraCNPHPFIDsViewModel PSWGSolteraCNPHPFIDsViewModel;
		private readonly PSWGSolteraCNPAPIAccessKeyViewModel PSWGSolteraCNPAPIAccessKeyViewModel;
		private readonly PSWGSolteraCNPClickManageAccountsViewModel PSWGSolteraCNPClickManageAccountsViewModel;
		private readonly PSWGSolteraChooseCYLAVELViewModel PSWGSolteraChooseCYLAVELViewModel;

		/// <summary>
		/// Backing field for the gateway FormMode; it holds FormMode's default value until a page
		/// sets it or ResetSavedValues clears it.
		/// </summary>
		private FormMode _SelectedGatewayMode;
		public FormMode SelectedGatewayMode
		{
			get => _SelectedGatewayMode;
			internal set
			{
				// Returning early on an equal value keeps bound views from receiving change
				// notifications for assignments that change nothing, including the bulk default
				// assignments in ResetSavedValues.
				if (_SelectedGatewayMode == value)
					return;
				_SelectedGatewayMode = value;
				OnPropertyChanged(() => SelectedGatewayMode);
			}
		}

		/// <summary>
		/// Gateway type picked in the wizard, shared with later pages; cleared to its default by
		/// ResetSavedValues.
		/// </summary>
		private GatewayType _SelectedGatewayType;
		public GatewayType SelectedGatewayType
		{
			get => _SelectedGatewayType;
			internal set
			{
				if (_SelectedGatewayType == value)
					return;
				_SelectedGatewayType = value;
				OnPropertyChanged(() => SelectedGatewayType);
			}
		}

		private GatewayVendor _SelectedGatewayVendor;
		public GatewayVendor SelectedGatewayVendor
		{
			get => _SelectedGatewayVendor;
			internal set
			{
				// Vendor is a reference type, so this check compares with GatewayVendor's ==
				// operator; with no overload that means reference identity, and a distinct but
				// equal object still notifies.
				if (_SelectedGatewayVendor == value)
					return;
				_SelectedGatewayVendor = value;
				OnPropertyChanged(() => SelectedGatewayVendor);
				// SelectedGatewayVendorEnum has no setter or field of its own, so it must be
				// announced here whenever its source changes, or bindings to it would keep showing
				// the old vendor.
				OnPropertyChanged(() => SelectedGatewayVendorEnum);
			}
		}
		/// <summary>
		/// Converts the vendor's VendorID with the ToEnum extension; when no vendor is selected, ?.
		/// yields null and ?? substitutes _UNKNOWN, so a freshly reset wizard reports _UNKNOWN
		/// rather than throwing.
		/// </summary>
		public PaymentGatewayVendor SelectedGatewayVendorEnum => SelectedGatewayVendor?.VendorID.ToEnum<PaymentGatewayVendor>() ?? PaymentGatewayVendor._UNKNOWN;

		/// <summary>
		/// The type is written fully qualified because this class lives in a namespace ending in
		/// Gateway, where a bare Gateway would resolve to that namespace instead of the model type.
		/// </summary>
		private NORDABEX.UMS.Shared.Models.Gateway _SelectedGateway;
		public NORDABEX.UMS.Shared.Models.Gateway SelectedGateway
		{
			get => _SelectedGateway;
			internal set
			{
				if (_SelectedGateway == value)
					return;
				_SelectedGateway = value;
				OnPropertyChanged(() => SelectedGateway);
			}
		}

		/// <summary>
		/// The check on IEnumerable&lt;Company&gt; compares references, so assigning a new sequence
		/// holding the same companies still raises a notification, and changes made inside the same
		/// sequence raise none.
		/// </summary>
		private IEnumerable<Company> _SelectedGatewayCompanies;
		public IEnumerable<Company> SelectedGatewayCompanies
		{
			get => _SelectedGatewayCompanies;
			internal set
			{
				if (_SelectedGatewayCompanies == value)
					return;
				_SelectedGatewayCompanies = value;
				OnPropertyChanged(() => SelectedGatewayCompanies);
			}
		}

		/// <summary>
		/// Set only from RefreshIsRelayConfigured in this class; true means the server holds at
		/// least one relay company credential and at least one relay client credential.
		/// </summary>
		private bool _IsRelayConfigured;
		public bool IsRelayConfigured
		{
			get => _IsRelayConfigured;
			internal set
			{
				if (_IsRelayConfigured == value)
					return;
				_IsRelayConfigured = value;
				OnPropertyChanged(() => IsRelayConfigured);
			}
		}

		/// <summary>
		/// FormMode for the relay server pages, kept separate from the gateway mode so both flows
		/// can hold their own choice.
		/// </summary>
		private FormMode _SelectedRelayServerMode;
		public FormMode SelectedRelayServerMode
		{
			get => _SelectedRelayServerMode;
			internal set
			{
				if (_SelectedRelayServerMode == value)
					return;
				_SelectedRelayServerMode = value;
				OnPropertyChanged(() => SelectedRelayServerMode);
			}
		}

		/// <summary>
		/// Companies chosen for relay setup, distinct from SelectedGatewayCompanies; the same
		/// reference comparison applies.
		/// </summary>
		private IEnumerable<Company> _SelectedRelayCompanies;
		public IEnumerable<Company> SelectedRelayCompanies
		{
			get => _SelectedRelayCompanies;
			internal set
			{
				if (_SelectedRelayCompanies == value)
					return;
				_SelectedRelayCompanies = value;
				OnPropertyChanged(() => SelectedRelayCompanies);
			}
		}

		/// <summary>
		/// Credentials gathered by the relay pages; both credential objects are cleared in
		/// ResetSavedValues.
		/// </summary>
		private RelayCompanyCredentials _RelayCompanyCredentials;
		public RelayCompanyCredentials RelayCompanyCredentials
		{
			get => _RelayCompanyCredentials;
			internal set
			{
				if (_RelayCompanyCredentials == value)
					return;
				_RelayCompanyCredentials = value;
				OnPropertyChanged(() => RelayCompanyCredentials);
			}
		}

		private RelayClientCredentials _RelayClientCredentials;
		public RelayClientCredentials RelayClientCredentials
		{
			get => _RelayClientCredentials;
			internal set
			{
				if (_RelayClientCredentials == value)
					return;
				_RelayClientCredentials = value;
				OnPropertyChanged(() => RelayClientCredentials);
			}
		}

		/// <summary>
		/// FormMode chosen on the USAePay new-or-existing key page.
		/// </summary>
		private FormMode _SelectedKeyMode;
		public FormMode SelectedKeyMode
		{
			get => _SelectedKeyMode;
			internal set
			{
				if (_SelectedKeyMode == value)
					return;
				_SelectedKeyMode = value;
				OnPropertyChanged(() => SelectedKeyMode);
			}
		}

		/// <summary>
		/// String setters compare by value, so assigning identical text does not notify, while null
		/// and the empty string count as different values.
		/// </summary>
		private string _USAePayKeyValue;
		public string USAePayKeyValue
		{
			get => _USAePayKeyValue;
			internal set
			{
				if (_USAePayKeyValue == value)
					return;
				_USAePayKeyValue = value;
				OnPropertyChanged(() => USAePayKeyValue);
			}
		}

		private string _USAePayPINValue;
		public string USAePayPINValue
		{
			get => _USAePayPINValue;
			internal set
			{
				if (_USAePayPINValue == value)
					return;
				_USAePayPINValue = value;
				OnPropertyChanged(() => USAePayPINValue);
			}
		}

		private string _USAePayPaymentFormLink;
		public string USAePayPaymentFormLink
		{
			get => _USAePayPaymentFormLink;
			internal set
			{
				if (_USAePayPaymentFormLink == value)
					return;
				_USAePayPaymentFormLink = value;
				OnPropertyChanged(() => USAePayPaymentFormLink);
			}
		}

		/// <summary>
		/// Separate modes are kept for the card-not-present and card-present flows so that each
		/// keeps its own choice during a run of the wizard.
		/// </summary>
		private FormMode _SelectedCNPMode;
		public FormMode SelectedCNPMode
		{
			get => _SelectedCNPMode;
			internal set
			{
				if (_SelectedCNPMode == value)
					return;
				_SelectedCNPMode = value;
				OnPropertyChanged(() => SelectedCNPMode);
			}
		}
		private FormMode _SelectedCPMode;
		public FormMode SelectedCPMode
		{
			get => _SelectedCPMode;
			internal set
			{
				if (_SelectedCPMode == value)
					return;
				_SelectedCPMode = value;
				OnPropertyChanged(() => SelectedCPMode);
			}
		}

		/// <summary>
		/// Login IDs and transaction keys are stored per flow, CNP and CP, so values entered for
		/// one flow do not overwrite the other.
		/// </summary>
		private string _CNPLoginID;
		public string CNPLoginID
		{
			get => _CNPLoginID;
			internal set
			{
				if (_CNPLoginID == value)
					return;
				_CNPLoginID = value;
				OnPropertyChanged(() => CNPLoginID);
			}
		}

		private string _CNPTransactionKey;
		public string CNPTransactionKey
		{
			get => _CNPTransactionKey;
			internal set
			{
				if (_CNPTransactionKey == value)
					return;
				_CNPTransactionKey = value;
				OnPropertyChanged(() => CNPTransactionKey);
			}
		}

		private string _CPLoginID;
		public string CPLoginID
		{
			get => _CPLoginID;
			internal set
			{
				if (_CPLoginID == value)
					return;
				_CPLoginID = value;
				OnPropertyChanged(() => CPLoginID);
			}
		}

		private string _CPTransactionKey;
		public string CPTransactionKey
		{
			get => _CPTransactionKey;
			internal set
			{
				if (_CPTransactionKey == value)
					return;
				_CPTransactionKey = value;
				OnPropertyChanged(() => CPTransactionKey);
			}
		}
		/// <summary>
		/// Soltera host address shared between the Soltera pages; reset to null with the other
		/// strings.
		/// </summary>
		private string _SolteraHostAddress;
		public string SolteraHostAddress
		{
			get => _SolteraHostAddress;
			internal set
			{
				if (_SolteraHostAddress == value)
					return;
				_SolteraHostAddress = value;
				OnPropertyChanged(() => SolteraHostAddress);
			}
		}
		private string _CPAPIAccessKey;
		public string CPAPIAccessKey
		{
			get => _CPAPIAccessKey;
			internal set
			{
				if (_CPAPIAccessKey == value)
					return;
				_CPAPIAccessKey = value;
				OnPropertyChanged(() => CPAPIAccessKey);
			}
		}

		/// <summary>
		/// Backing field for CNPFormID; as an int it resets to 0, not null, in ResetSavedValues.
		/// </summary>
		private int _CPFormID;
		public int CNPFormID
		{
			get => _CPFormID;
			internal set
			{
				if (_CPFormID == value)
					return;
				_CPFormID = value;
				OnPropertyChanged(() => CNPFormID);
			}
		}

		/// <summary>
		/// Store form ID for the card-present flow; it also returns to 0 on reset.
		/// </summary>
		private int _CPStoreFormID;
		public int CPStoreFormID
		{
			get => _CPStoreFormID;
			internal set
			{
				if (_CPStoreFormID == value)
					return;
				_CPStoreFormID = value;
				OnPropertyChanged(() => CPStoreFormID);
			}
		}

		/// <summary>
		/// Every readonly page field has to be assigned here, and then each page is registered
		/// under its key so the base class can find it by GatewayPageType.
		/// </summary>
		public PaymentSetupWizardGatewayViewModel() : base()
		{
			PSWGHomeViewModel = new PSWGHomeViewModel();
			PSWGChooseGatewayTypeViewModel = new PSWGChooseGatewayTypeViewModel();
			PSWGChooseGatewayVendorViewModel = new PSWGChooseGatewayVendorViewModel();
			PSWGChooseGatewayCompaniesViewModel = new PSWGChooseGatewayCompaniesViewModel();
			PSWGTestHostedPaymentFormViewModel = new PSWGTestHostedPaymentFormViewModel();
			PSWGEditGatewayViewModel = new PSWGEditGatewayViewModel();
			PSWGFinishedViewModel = new PSWGFinishedViewModel();
			PSWGListGatewaysViewModel = new PSWGListGatewaysViewModel();
			PSWGChooseConfigureRelayServerViewModel = new PSWGChooseConfigureRelayServerViewModel();
			PSWGEditRelayServerViewModel = new PSWGEditRelayServerViewModel();
			PSWGChooseRelayCompaniesViewModel = new PSWGChooseRelayCompaniesViewModel();
			PSWGEditRelayClientViewModel = new PSWGEditRelayClientViewModel();
			PSWGTestRelayServerViewModel = new PSWGTestRelayServerViewModel();
			PSWGAuthNetChooseCNPViewModel = new PSWGAuthNetChooseCNPViewModel();
			PSWGAuthNetChooseCPViewModel = new PSWGAuthNetChooseCPViewModel();
			PSWGAuthNetCNPLoginViewModel = new PSWGAuthNetCNPLoginViewModel();
			PSWGAuthNetCNPSilentPostViewModel = new PSWGAuthNetCNPSilentPostViewModel();
			PSWGAuthNetCNPTransactionKeyViewModel = new PSWGAuthNetCNPTransactionKeyViewModel();
			PSWGAuthNetCPCopyUrlViewModel = new PSWGAuthNetCPCopyUrlViewModel();
			PSWGAuthNetCPLoginViewModel = new PSWGAuthNetCPLoginViewModel();
			PSWGAuthNetCPSilentPostViewModel = new PSWGAuthNetCPSilentPostViewModel();
			PSWGAuthNetCPTransactionKeyViewModel = new PSWGAuthNetCPTransactionKeyViewModel();
			PSWGUSAePayChooseNewExistingKeyViewModel = new PSWGUSAePayChooseNewExistingKeyViewModel();
			PSWGUSAePayChooseCPViewModel = new PSWGUSAePayChooseCPViewModel();
			PSWGUSAePayConfigureSourceKeyViewModel = new PSWGUSAePayConfigureSourceKeyViewModel();
			PSWGUSAePayCopyKeyValueViewModel = new PSWGUSAePayCopyKeyValueViewModel();
			PSWGUSAePayConfigureFormViewModel = new PSWGUSAePayConfigureFormViewModel();
			PSWGSolteraChooseCNPViewModel = new PSWGSolteraChooseCNPViewModel();
			PSWGSolteraChooseCPViewModel = new PSWGSolteraChooseCPViewModel();
			PSWGSolteraCNPLoginViewModel = new PSWGSolteraCNPLoginViewModel();
			PSWGSolteraCPLoginViewModel = new PSWGSolteraCPLoginViewModel();
			PSWGSolteraCNPAgentToolsViewModel = new PSWGSolteraCNPAgentToolsViewModel();
			PSWGSolteraCNPToolsViewModel = new PSWGSolteraCNPToolsViewModel();
			PSWGSolteraCNPManageAccountsViewModel = new PSWGSolteraCNPManageAccountsViewModel();
			PSWGSolteraCNPHPFViewModel = new PSWGSolteraCNPHPFViewModel();
			PSWGSolteraCNPHPFIDsViewModel = new PSWGSolteraCNPHPFIDsViewModel();
			PSWGSolteraCNPAPIAccessKeyViewModel = new PSWGSolteraCNPAPIAccessKeyViewModel();
			PSWGSolteraCNPClickManageAccountsViewModel = new PSWGSolteraCNPClickManageAccountsViewModel();
			PSWGSolteraChooseCYLAVELViewModel = new PSWGSolteraChooseCYLAVELViewModel();

			// Each page type is bound to exactly one instance; any page type that is never
			// registered here has no page view model in this group.
			RegisterPage(GatewayPageType.Home, PSWGHomeViewModel);
			RegisterPage(GatewayPageType.ChooseGatewayType, PSWGChooseGatewayTypeViewModel);
			RegisterPage(GatewayPageType.ChooseGatewayVendor, PSWGChooseGatewayVendorViewModel);
			RegisterPage(GatewayPageType.ChooseGatewayCompanies, PSWGChooseGatewayCompaniesViewModel);
			RegisterPage(GatewayPageType.TestHostedPaymentForm, PSWGTestHostedPaymentFormViewModel);
			RegisterPage(GatewayPageType.EditGateway, PSWGEditGatewayViewModel);
			RegisterPage(GatewayPageType.Finished, PSWGFinishedViewModel);
			RegisterPage(GatewayPageType.ListGateways, PSWGListGatewaysViewModel);
			RegisterPage(GatewayPageType.ChooseConfigureRelayServer, PSWGChooseConfigureRelayServerViewModel);
			RegisterPage(GatewayPageType.ChooseRelayCompanies, PSWGChooseRelayCompaniesViewModel);
			RegisterPage(GatewayPageType.EditRelayServer, PSWGEditRelayServerViewModel);
			RegisterPage(GatewayPageType.EditRelayClient, PSWGEditRelayClientViewModel);
			RegisterPage(GatewayPageType.TestRelayServer, PSWGTestRelayServerViewModel);
			RegisterPage(GatewayPageType.AuthNetChooseCNP, PSWGAuthNetChooseCNPViewModel);
			RegisterPage(GatewayPageType.AuthNetChooseCP, PSWGAuthNetChooseCPViewModel);
			RegisterPage(GatewayPageType.AuthNetCNPLogin, PSWGAuthNetCNPLoginViewModel);
			RegisterPage(GatewayPageType.AuthNetCNPSilentPost, PSWGAuthNetCNPSilentPostViewModel);
			RegisterPage(GatewayPageType.AuthNetCNPTransactionKey, PSWGAuthNetCNPTransactionKeyViewModel);
			RegisterPage(GatewayPageType.AuthNetCPCopyUrl, PSWGAuthNetCPCopyUrlViewModel);
			RegisterPage(GatewayPageType.AuthNetCPLogin, PSWGAuthNetCPLoginViewModel);
			RegisterPage(GatewayPageType.AuthNetCPSilentPost, PSWGAuthNetCPSilentPostViewModel);
			RegisterPage(GatewayPageType.AuthNetCPTransactionKey, PSWGAuthNetCPTransactionKeyViewModel);
			RegisterPage(GatewayPageType.USAePayChooseNewExistingKey, PSWGUSAePayChooseNewExistingKeyViewModel);
			RegisterPage(GatewayPageType.USAePayChooseCP, PSWGUSAePayChooseCPViewModel);
			RegisterPage(GatewayPageType.USAePayConfigureSourceKey, PSWGUSAePayConfigureSourceKeyViewModel);
			RegisterPage(GatewayPageType.USAePayCopyKeyValue, PSWGUSAePayCopyKeyValueViewModel);
			RegisterPage(GatewayPageType.USAePayConfigureForm, PSWGUSAePayConfigureFormViewModel);
			RegisterPage(GatewayPageType.SolteraChooseCNP, PSWGSolteraChooseCNPViewModel);
			RegisterPage(GatewayPageType.SolteraChooseCP, PSWGSolteraChooseCPViewModel);
			RegisterPage(GatewayPageType.SolteraCNPLogin, PSWGSolteraCNPLoginViewModel);
			RegisterPage(GatewayPageType.SolteraCPLogin, PSWGSolteraCPLoginViewModel);
			RegisterPage(GatewayPageType.SolteraCNPAgentTools, PSWGSolteraCNPAgentToolsViewModel);
			RegisterPage(GatewayPageType.SolteraCNPTools, PSWGSolteraCNPToolsViewModel);
			RegisterPage(GatewayPageType.SolteraCNPManageAccounts, PSWGSolteraCNPManageAccountsViewModel);
			RegisterPage(GatewayPageType.SolteraCNPHPF, PSWGSolteraCNPHPFViewModel);
			RegisterPage(GatewayPageType.SolteraCNPHPFIDs, PSWGSolteraCNPHPFIDsViewModel);
			RegisterPage(GatewayPageType.SolteraCNPAPIAccessKey, PSWGSolteraCNPAPIAccessKeyViewModel);
			RegisterPage(GatewayPageType.SolteraCNPClickManageAccounts, PSWGSolteraCNPClickManageAccountsViewModel);
			RegisterPage(GatewayPageType.SolteraChooseCYLAVEL, PSWGSolteraChooseCYLAVELViewModel);
		}

		/// <summary>
		/// Mode chosen on the SolteraChooseCYLAVEL page. It is reset together with the other modes in
		/// ResetSavedValues.
		/// </summary>
		private FormMode _SelectedCYLAVELMode;

		/// <summary>
		/// Same compare-then-notify pattern as the other shared values.
		/// </summary>
		public FormMode SelectedCYLAVELMode
		{
			get => _SelectedCYLAVELMode;
			internal set
			{
				if (_SelectedCYLAVELMode == value)
				{
					return;
				}

				_SelectedCYLAVELMode = value;
				OnPropertyChanged(() => SelectedCYLAVELMode);
			}
		}

		/// <summary>
		/// Base initialization runs first, then the relay flag is recomputed. That call throws
		/// unless IsRefreshing is true while this override runs.
		/// </summary>
		protected override void InitializeCore(object state)
		{
			base.InitializeCore(state);
			RefreshIsRelayConfigured();
		}

		/// <summary>
		/// Each refresh re-queries the relay credentials, so a relay configured elsewhere is
		/// reflected after the next refresh.
		/// </summary>
		protected override void RefreshCore(object[] state)
		{
			base.RefreshCore(state);
			RefreshIsRelayConfigured();
		}

		private void RefreshIsRelayConfigured()
		{
			// The guard ties the server query to a refresh cycle; calling this method from
			// anywhere else throws InvalidOperationException.
			if (!IsRefreshing)
				throw new InvalidOperationException("Can only call while refreshing.");
			// Both lists must be non-empty for the flag to be true, for example one company
			// credential and zero client credentials gives false. Because && short-circuits, the
			// client list is not fetched when the company list is empty.
			IsRelayConfigured = RemoteObjects.Invoke<IAdministration, bool>(x => x.ListAllRelayCompanyCredentials().Any() && x.ListAllRelayClientCredentials().Any());
		}

		/// <summary>
		/// The wizard group opens on the Home page when no other page is requested.
		/// </summary>
		protected override GatewayPageType GetDefaultPageTypeCore() => GatewayPageType.Home;

		/// <summary>
		/// Clears all state shared between the pages so a new pass through the wizard starts blank.
		/// IsRelayConfigured is not cleared here because the refresh recomputes it from the server.
		/// </summary>
		internal void ResetSavedValues()
		{
			// The refresh is started before the values are cleared, and its result is not awaited
			// here.
			RefreshAsync();
			// Each assignment of default gives null for references and strings, 0 for ints and the
			// zero value of FormMode, and it raises a notification only when the property held
			// something else.
			SelectedRelayServerMode = default;
			SelectedGatewayCompanies = default;
			SelectedGateway = default;
			SelectedGatewayVendor = default;
			SelectedGatewayType = default;
			SelectedGatewayMode = default;
			SelectedRelayCompanies = default;
			RelayCompanyCredentials = default;
			RelayClientCredentials = default;
			USAePayKeyValue = default;
			USAePayPINValue = default;
			USAePayPaymentFormLink = default;
			SelectedKeyMode = default;
			SelectedCNPMode = default;
			SelectedCPMode = default;
			CNPLoginID = default;
			CNPTransactionKey = default;
			CPLoginID = default;
			CPTransactionKey = default;
			SolteraHostAddress = default;
			CPAPIAccessKey = default;
			CNPFormID = default;
			CPStoreFormID = default;
			// Added alongside the other modes so the CYLAVEL choice does not carry over into the
			// next run.
			SelectedCYLAVELMode = default;
			// Pages are reset after the shared values are cleared, so any page that reads them in
			// OnReset sees defaults. Each page target must be a PSWGPageViewModelBase, otherwise
			// Cast throws InvalidCastException when the sequence is enumerated.
			GetPageTargets().Cast<PSWGPageViewModelBase>().ForEach(o => o.OnReset());
		}
	}
}
