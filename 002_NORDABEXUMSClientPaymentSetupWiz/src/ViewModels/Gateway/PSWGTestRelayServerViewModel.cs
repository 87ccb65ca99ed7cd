using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Windows;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	/// <summary>View model for the relay server test client configuration page.</summary>
	public class PSWGTestRelayServerViewModel : PSWGPageViewModelBase
	{
		private bool _IsTested;

		/// <summary>Gets or sets the tested state.</summary>
		/// <value><b>true</b> if the relay server has been tested; otherwise <b>false</b>.</value>
		public bool IsTested
		{
			get
			{
				return this._IsTested;
			}
			private set
			{
				if (this._IsTested == value)
					return;
				this._IsTested = value;
				this.OnPropertyChanged(() => this.IsTested);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>Gets the test client command.</summary>
		/// <value>The test client command.</value>
		public DelegateCommand TestClientCommand { get; private set; }

		/// <summary>Constructor to create a <see cref="PSWGTestRelayServerViewModel"/> instance.</summary>
		public PSWGTestRelayServerViewModel()
			: base()
		{
			this.TestClientCommand = new DelegateCommand(this.DoTestClientCommand, this.CanDoTestClientCommand);
		}

		/// <summary>Resets the page to its initial state.</summary>
		internal override void OnReset()
		{
			base.OnReset();
			this.IsTested = false;
		}

		private void DoTestClientCommand()
		{
			// Validate the command can be performed
			if (!CanDoTestClientCommand())
				return;
			RelayCompanyCredentials companyCredentials = this.PaymentSetupWizardGatewayViewModel.RelayCompanyCredentials;
			RelayClientCredentials clientCredentials = this.PaymentSetupWizardGatewayViewModel.RelayClientCredentials;
			if (companyCredentials == null || clientCredentials == null)
				return;
			// This local shadows the property. The finally block copies it to the property, so
			// every exit path records a result. Any failure, early return or exception leaves
			// IsTested false.
			bool IsTested = false; // Initially failed
			// The wait cursor is always cleared in finally.
			this.UseWaitCursor = true;
			try
			{
				// Test connection to relay server
				if (companyCredentials.RelayServer == null || companyCredentials.RelayServer.RelayServerURL == null)
					throw new InvalidOperationException("Company credentials does not specify the relay server.");
				// The server connection is tested before the client credentials, so a relay
				// failure is reported separately from a credential failure.
				if (!EditRelayServerViewModel.TestGatewayConnection(companyCredentials.RelayServer))
				{
					this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.RelayConnectionFailed));
					return;
				}
				if (!EditRelayServerViewModel.TestClientConnection(clientCredentials))
				{
					this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.RelayClientConnectionFailed));
					return;
				}
				// Success...
				this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.RelayClientConnectionSucceeded));
				IsTested = true;
				return;
			}
			catch (MessageSecurityException ex)
			{
				// MessageSecurityException derives from CommunicationException, so it must be
				// caught first. When it wraps a service fault, the fault's message is shown
				// instead of the wrapper's.
				if (ex.InnerException != null && ex.InnerException is FaultException)
				{
					this.ShowMessageBox(ex.InnerException);
				}
				else
				{
					this.ShowMessageBox(ex);
				}
				return;
			}
			catch (CommunicationException ex)
			{
				this.ShowMessageBox(ex);
				return;
			}
			catch (WebException ex)
			{
				this.ShowMessageBox(ex);
				return;
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex, ErrorType.Unexpected);
				return;
			}
			finally
			{
				this.UseWaitCursor = false;
				this.IsTested = IsTested;
			}
		}

		private bool CanDoTestClientCommand()
		{
			return (
				this.PaymentSetupWizardGatewayViewModel.RelayCompanyCredentials != null &&
				this.PaymentSetupWizardGatewayViewModel.RelayClientCredentials != null &&
				true);
		}

		/// <summary>Called to initialize the page before it is displayed.</summary>
		/// <param name="previousPageType">Type of the previous page.</param>
		protected override void OnPageActivated(GatewayPageType previousPageType)
		{
			// Reset the configuration page when we first come to it (e.g. not coming back from back)
			if (previousPageType == this.GetBackPageType())
			{
				// Arriving forward from EditRelayClient means the credentials may have changed, so
				// the earlier result is discarded. Returning from a later page keeps it.
				this.IsTested = false;
			}
			base.OnPageActivated(previousPageType);
		}

		/// <summary>Gets the next <see cref="GatewayPageType"/> in the sequence. The default implementation is to return <see cref="GatewayPageType.TestRelayServer"/>.</summary>
		/// <returns>The <see cref="GatewayPageType"/> that follows the one currently selected.</returns>
		protected override GatewayPageType GetNextPageTypeCore()
		{
			// Import continues to vendor selection and Edit continues to the gateway list. Any
			// other mode keeps the user on this page.
			switch (this.PaymentSetupWizardGatewayViewModel.SelectedGatewayMode)
			{
				case ControlEnumerations.FormMode.Import:
					return GatewayPageType.ChooseGatewayVendor;
				case ControlEnumerations.FormMode.Edit:
					return GatewayPageType.ListGateways;
				default:
					return GatewayPageType.TestRelayServer;
			}
		}

		/// <summary>Gets the back <see cref="GatewayPageType"/> in the sequence. The default implementation is to return <see cref="GatewayPageType.EditRelayClient"/>.</summary>
		/// <returns>The <see cref="GatewayPageType"/> that preceeds the one currently selected.</returns>
		protected override GatewayPageType GetBackPageTypeCore()
		{
			return GatewayPageType.EditRelayClient;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.CanDoNextCommand"/> of the page. The default implementation is to return <b>true</b> only when <see cref="P:ViewModelBase.IsInitializing"/> is <b>false</b>.</summary>
		/// <returns>A boolean indicating whether execution of the command is possible in the current state..</returns>
		protected override bool GetCanDoNextCommandCore()
		{
			// Only a successful test enables Next. IsInitializing is not checked here.
			return this.IsTested;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.CanDoBackCommand"/> of the page. The default implementation is to return <b>true</b> only when <see cref="P:ViewModelBase.IsInitializing"/> is <b>false</b>.</summary>
		/// <returns>A boolean indicating whether execution of the command is possible in the current state..</returns>
		protected override bool GetCanDoBackCommandCore()
		{
			return true;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.CanDoRestartCommand"/> of the page. The default implementation is to return <b>true</b> only when <see cref="P:ViewModelBase.IsInitializing"/> is <b>false</b>.</summary>
		/// <returns>A boolean indicating whether execution of the command is possible in the current state..</returns>
		protected override bool GetCanDoRestartCommandCore()
		{
			return true;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.NextButtonVisibility"/> of the page. The default implementation is to return <b>Visibility.Visible</b>.</summary>
		/// <returns>A <see cref="T:System.Windows.Visibility"/>.</returns>
		protected override Visibility GetNextButtonVisibilityCore()
		{
			return Visibility.Visible;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.BackButtonVisibility"/> of the page. The default implementation is to return <b>Visibility.Visible</b>.</summary>
		/// <returns>A <see cref="T:System.Windows.Visibility"/>.</returns>
		protected override Visibility GetBackButtonVisibilityCore()
		{
			return Visibility.Visible;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.RestartButtonVisibility"/> of the page. The default implementation is to return <b>Visibility.Visible</b>.</summary>
		/// <returns>A <see cref="T:System.Windows.Visibility"/>.</returns>
		protected override Visibility GetRestartButtonVisibilityCore()
		{
			return Visibility.Visible;
		}

		/// <summary>Gets the description of the page.</summary>
		/// <returns>The description text.</returns>
		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.TestRelayServer.Description");
		}
	}
}
