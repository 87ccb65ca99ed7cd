/*
 * Lets an administrator run a trial credit card payment through one gateway using chosen relay
 * client credentials. ActiveGateway must be set before initialization, which rejects
 * non-credit-card gateways, sets cautious defaults and loads the credentials. The test command may
 * ask for confirmation, marks IsTesting and hands the work to TestCore on a background thread.
 * TestCore builds a PaymentGatewayParameter from the current property values and sends it through
 * HostedPaymentFormController. While IsTesting is set, both the Close command and form closing are
 * blocked.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using GatewayType = NORDABEX.UMS.Shared.Models.GatewayType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin {

	public class TestGatewayViewModel : InitFormViewModelBase {

		private GatewayViewModel _ActiveGateway;
		private readonly ObservableCollectionFilterConditionsViewModel<RelayClientCredentialsViewModel> _ClientCredentials;

		private bool _IsCardPresent;
		private bool _IsTestMode;
		private decimal _Amount;
		private bool _AuthOnly;
		private bool _TestWebPost;

		/// <summary>
		/// Counter behind IsTesting. Set-true and set-false calls must be paired.
		/// </summary>
		private int _IsTesting = 0;

		private readonly DelegateCommand _TestCommand;
		private readonly DelegateCommand _CloseCommand;

		public GatewayViewModel ActiveGateway {
			get {
				return _ActiveGateway;
			}

			set {
				if (_ActiveGateway == value) {
					return;
				}

				_ActiveGateway = value;
				OnPropertyChanged(() => ActiveGateway);
			}
		}

		public ObservableCollectionFilterConditionsViewModel<RelayClientCredentialsViewModel> ClientCredentials {
			get {
				return _ClientCredentials;
			}
		}

		public bool IsCardPresent {
			get {
				return _IsCardPresent;
			}

			set {
				if (_IsCardPresent == value) {
					return;
				}

				_IsCardPresent = value;
				OnPropertyChanged(() => IsCardPresent);
			}
		}

		public bool IsTestMode {
			get {
				return _IsTestMode;
			}

			set {
				if (_IsTestMode == value) {
					return;
				}

				_IsTestMode = value;
				OnPropertyChanged(() => IsTestMode);
			}
		}

		public bool AuthOnly {
			get {
				return _AuthOnly;
			}

			set {
				if (_AuthOnly == value) {
					return;
				}

				_AuthOnly = value;
				OnPropertyChanged(() => AuthOnly);
			}
		}

		public bool TestWebPost {
			get {
				return _TestWebPost;
			}

			set {
				if (_TestWebPost == value) {
					return;
				}

				_TestWebPost = value;
				OnPropertyChanged(() => TestWebPost);
			}
		}

		public decimal Amount {
			get {
				return _Amount;
			}

			set {
				if (_Amount == value) {
					return;
				}

				_Amount = value;
				OnPropertyChanged(() => Amount);
			}
		}

		public bool IsTesting {
			get {
				return _IsTesting > 0;
			}

			private set {
				if (value) {
					Interlocked.Increment(ref _IsTesting);
				} else {
					Interlocked.Decrement(ref _IsTesting);
				}
				OnPropertyChanged(() => IsTesting);
			}
		}

		public ICommand TestCommand {
			get {
				return _TestCommand;
			}
		}

		public ICommand CloseCommand {
			get {
				return _CloseCommand;
			}
		}

		#region Construction

		public TestGatewayViewModel() {
			_TestCommand = new DelegateCommand(DoTestCommand, CanDoTestCommand);
			_CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

			_ClientCredentials = new ObservableCollectionFilterConditionsViewModel<RelayClientCredentialsViewModel>();
		}

		#endregion Construction

		/// <summary>
		/// Throws InvalidOperationException when no gateway is set or it is not a credit card
		/// gateway. Defaults are a 0.01 amount, test mode, card not present, auth only and no web
		/// post.
		/// </summary>
		protected override void InitializeCore(object state) {
			base.InitializeCore(state);

			var GatewayVM = ActiveGateway;
			if (GatewayVM == null) {
				throw new InvalidOperationException("Active gateway must be set before initialization.");
			}
			if (GatewayVM.GatewayTypeEnum != GatewayType.CreditCard) {
				throw new InvalidOperationException("Can only test credit card gateways.");
			}
			Amount = 0.01m;
			IsTestMode = true;
			IsCardPresent = false;
			AuthOnly = true;
			TestWebPost = false;

			var Credentials = RemoteObjects.Invoke<IAdministration, ModelCollection<RelayClientCredentials>>(r => r.ListAllRelayClientCredentials());
			using (ClientCredentials.DeferUpdate()) {
				ClientCredentials.AllItems.AddRange(Credentials.Select(o => new RelayClientCredentialsViewModel(o)));
			}
			ClientCredentials.ApplyFilter();

			// Makes the first credential current when any were loaded.
			if (!ClientCredentials.AllItemsView.IsEmpty) {
				ClientCredentials.AllItemsView.MoveCurrentToFirst();
			}
		}

		protected override void OnIsInitializingChanged() {
			base.OnIsInitializingChanged();
		}

		#region TestCommand

		private void DoTestCommand() {
			if (!CanDoTestCommand()) {
				return;
			}

			// A confirmation is built only for risky options. With test mode off and web post on,
			// the prompt shows both warnings plus the confirm line. With neither option set, no
			// prompt appears.
			var ConfirmBuilder = new StringBuilder();
			if (!IsTestMode) {
				ConfirmBuilder.AppendInNewLine(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Confirm_SEND_PAYMENT_REQUEST_IN_PRODUCTION_MODE));
			}
			if (TestWebPost) {
				ConfirmBuilder.AppendInNewLine(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Confirm_WEBPOST_PAYMENT_REQUEST));
			}
			if (!ConfirmBuilder.IsEmpty()) {
				ConfirmBuilder.AppendInNewLine(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Confirm));
				if (this.ShowMessageBox(ConfirmBuilder.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning) != System.Windows.MessageBoxResult.Yes) {
					return;
				}
			}

			if (IsTesting) {
				return;
			}
			// IsTesting is set before the thread starts, so a repeated invocation returns at the
			// guard above.
			IsTesting = true;
			base.UseWaitCursor = true;

			var gVM = ActiveGateway;
			var credentials = ClientCredentials.SelectedItem;
			// The flags are undone here, since otherwise the counter would stay raised and Close
			// would stay disabled.
			if (gVM == null || credentials == null) {
				IsTesting = false;
				base.UseWaitCursor = false;
				return;
			}

			// The thread ends at the first await inside TestCore, and the rest continues where the
			// awaited task resumes. TestCore reads the gateway, credentials and options from
			// properties when it runs.
			var t = new Thread(async () => await TestCore(new object[] { gVM, credentials }));
			t.IsBackground = true;
			t.Start();
		}

		private async Task TestCore(object state) {
			try {
				var Controller = new HostedPaymentFormController(ClientCredentials.SelectedItem.Model, OwnerHandle);

				var p = new PaymentGatewayParameter();
				p.Amount = Amount;
				p.AuthOnly = AuthOnly;
				p.CardPresent = IsCardPresent;
				p.GatewayID = ActiveGateway.GatewayID;
				p.Vendor = ActiveGateway.VendorType;
				// The gateway's card-present or card-not-present settings are chosen by
				// IsCardPresent, and their TestMode is then overridden by the dialog's IsTestMode.
				p.Settings = PaymentGatewayUtils.CreateGatewaySettings(IsCardPresent ? ActiveGateway.CardPresentSettings : ActiveGateway.CardNotPresentSettings);
				p.Settings.TestMode = IsTestMode;
				p.TestWebPost = TestWebPost;

				var provider = PaymentGatewayClientManager.Instance.GetCreditCardProvider(ActiveGateway.Model.Vendor);
				// The result is not inspected; a failure surfaces only as an exception, which is
				// reported to the user here.
				var res = await Controller.MakeRelayServerPayment(p, provider, null);
			} catch (Exception ex) {
				// Only the exception message is shown. The finally block then clears the wait
				// cursor and IsTesting, which re-enables Close.
				this.ShowMessageBox(ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
			} finally {
				base.UseWaitCursor = false;
				IsTesting = false;
			}
		}

		private bool CanDoTestCommand() {
			// Requires an admin, finished initialization, no test in progress, a gateway and a
			// selected credential.
			return (AccessManager.IsAdmin && !IsInitializing && !IsTesting && ActiveGateway != null && ClientCredentials.SelectedItem != null);
		}

		#endregion TestCommand

		#region CloseCommand

		private void DoCloseCommand() {
			if (!CanDoCloseCommand()) {
				return;
			}
			base.RaiseRequestClose(false);
		}

		private bool CanDoCloseCommand() {
			return !IsTesting;
		}

		#endregion CloseCommand

		/// <summary>
		/// Cancels closing while a test is running, so the form cannot close mid-payment.
		/// </summary>
		protected override void OnFormClosed(object sender, FormClosingEventArgs e) {
			if (IsTesting) {
				e.Cancel = true;
			}
			base.OnFormClosed(sender, e);
		}

		protected override string GetFormText() {
			return ResourceHolder.GetString("TestGateway");
		}
	}
}
