using System;
using System.Linq;
using System.Windows;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	/// <summary>View model for the test payment form finish page.</summary>
	public class PSWGTestHostedPaymentFormViewModel : PSWGPageViewModelBase
	{
		private bool _IsTested;

		/// <summary>Gets or sets the IsTested flagValue. This value also controls when Next button is enabled.</summary>
		/// <value>if set to <c>true</c> [ok].</value>
		public bool IsTested
		{
			get { return this._IsTested; }
			set
			{
				// Setting the same value raises nothing. Every real change re-queries Next,
				// because Next requires IsTested.
				if (this._IsTested == value)
					return;
				this._IsTested = value;
				this.OnPropertyChanged(() => this.IsTested);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>Gets the test payment form command.</summary>
		/// <value>The test payment form command.</value>
		public DelegateCommand TestPaymentFormCommand { get; private set; }

		/// <summary>Gets the troubleshoot payment form command.</summary>
		/// <value>The troubleshoot payment form command.</value>
		public DelegateCommand TroubleshootPaymentFormCommand { get; private set; }

		/// <summary>Constructor to create a <see cref="PSWGTestHostedPaymentFormViewModel"/> instance.</summary>
		public PSWGTestHostedPaymentFormViewModel()
			: base()
		{
			this.TestPaymentFormCommand = new DelegateCommand(DoTestPaymentFormCommand, CanDoTestPaymentFormCommand);
			this.TroubleshootPaymentFormCommand = new DelegateCommand(DoTroubleshootPaymentFormCommand, CanDoTroubleshootPaymentFormCommand);
		}

		/// <summary>Called when <see cref="P:ViewModelBase.IsInitializing"/> has changed value.</summary>
		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();
			// Next checks IsInitializing, so its state must be re-queried when that value changes.
			this.RaiseNextCanExecuteChanged();
		}

		/// <summary>Resets the page to its initial state.</summary>
		internal override void OnReset()
		{
			base.OnReset();
			// After a reset the form must be tested again before Next is enabled.
			this.IsTested = false;
		}

		private void DoTestPaymentFormCommand()
		{
			// The command can be executed directly, so the CanExecute rules are checked again
			// here.
			if (!this.CanDoTestPaymentFormCommand())
				return;
			// Get the chosen gateway
			Shared.Models.Gateway gateway = this.PaymentSetupWizardGatewayViewModel.SelectedGateway;
			if (gateway == null)
				return;
			try
			{
				TestGatewayViewModel TestViewModel = new TestGatewayViewModel();
				EventHandler<InitEventArgs> newGatewayViewModelInitialized = null;
				Shared.Models.Payments.RelayServer.RelayClientCredentials RelayCredentials = this.PaymentSetupWizardGatewayViewModel.RelayClientCredentials;
				// A credential is preselected only when the wizard holds relay client credentials.
				// Otherwise the test window keeps its own default selection.
				if (RelayCredentials != null)
				{
					// This runs once asynchronous initialization completes, when ClientCredentials
					// is populated. A failed initialization skips it, and no matching ID leaves
					// the selection unchanged.
					newGatewayViewModelInitialized = delegate(object sender, InitEventArgs e)
					{
						if (!e.Success)
							return;
						// Set the credentials used in the wizard gateway
						RelayClientCredentialsViewModel rcViewModel = TestViewModel.ClientCredentials.AllItems.Where(o => o.RelayClientCredentialsID == RelayCredentials.RelayClientCredentialsID).FirstOrDefault();
						// Attempt to select the matching passed in RelayClientCredentials
						if (rcViewModel != null)
						{
							TestViewModel.ClientCredentials.SelectedItem = rcViewModel;
						}
					};
					// The handler is subscribed before InitializeAsync so the completion event
					// cannot be missed.
					TestViewModel.Initialized += newGatewayViewModelInitialized;
				}

				try
				{
					// The window is given a clone rather than the wizard's own gateway instance.
					TestViewModel.ActiveGateway = new GatewayViewModel(gateway.CloneEx());
					TestViewModel.InitializeAsync();
					using (TestGatewayWindow TestPaymentFormWindow = new TestGatewayWindow())
					{
						// The owner is set so CenterOwner places the dialog over the wizard. The
						// finally block clears it even if ShowDialog throws.
						this.SetWindowOwner(TestPaymentFormWindow);
						try
						{
							TestPaymentFormWindow.ViewModel = TestViewModel;
							TestPaymentFormWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
							TestPaymentFormWindow.ShowDialog();
						}
						finally
						{
							this.ClearWindowOwner(TestPaymentFormWindow);
						}
					}
				}
				finally
				{
					// The handler is removed before disposal so the test view model no longer
					// references the closure.
					if (newGatewayViewModelInitialized != null)
						TestViewModel.Initialized -= newGatewayViewModelInitialized;
					TestViewModel.Dispose();
				}
			}
			catch (FacadeException ex)
			{
				// Facade errors are shown with their own message. Any other exception falls to the
				// next handler and is reported as unexpected.
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex, ErrorType.Unexpected);
			}
		}

		private bool CanDoTestPaymentFormCommand()
		{
			return !this.IsInitializing &&
				this.PaymentSetupWizardGatewayViewModel.SelectedGateway != null &&
				true;
		}

		private void DoTroubleshootPaymentFormCommand()
		{
			if (!this.CanDoTroubleshootPaymentFormCommand())
				return;
		}

		private bool CanDoTroubleshootPaymentFormCommand()
		{
			return !this.IsInitializing &&
				true;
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

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.CanDoNextCommand"/> of the page. The default implementation is to return <b>true</b> only when <see cref="P:ViewModelBase.IsInitializing"/> is <b>false</b>.</summary>
		/// <returns>A boolean indicating whether execution of the command is possible in the current state..</returns>
		protected override bool GetCanDoNextCommandCore()
		{
			return !this.IsInitializing
				&& this.IsTested;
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

		/// <summary>Gets the next <see cref="GatewayPageType"/> in the sequence. The default implementation is to return <see cref="GatewayPageType.Finished"/>.</summary>
		/// <returns>The <see cref="GatewayPageType"/> that follows the one currently selected.</returns>
		protected override GatewayPageType GetNextPageTypeCore()
		{
			return GatewayPageType.Finished;
		}

		/// <summary>Gets the back <see cref="GatewayPageType"/> in the sequence. The default implementation is to return <see cref="GatewayPageType.EditGateway"/>.</summary>
		/// <returns>The <see cref="GatewayPageType"/> that preceeds the one currently selected.</returns>
		protected override GatewayPageType GetBackPageTypeCore()
		{
			return GatewayPageType.EditGateway;
		}

		/// <summary>Gets the description of the page.</summary>
		/// <returns>The description text.</returns>
		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.TestHostedPaymentForm.Description");
		}
	}
}
