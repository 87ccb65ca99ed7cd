using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	/// <summary>View model for the USAePay choose card present mode page.</summary>
	public class PSWGUSAePayChooseCPViewModel : PSWGPageViewModelBase
	{
		/// <summary>
		/// The choices shown on the page. Only Import and Create are added, matching
		/// IsValidChooseCPMode.
		/// </summary>
		private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<ControlEnumerations.FormMode>> _AvailableCPModes;

		private readonly DelegateCommand<NotifyValue<ControlEnumerations.FormMode>> _ChooseCPModeCommand;

		private ControlEnumerations.FormMode _SelectedCPMode;

		/// <summary>Gets the available CP modes.</summary>
		/// <value>The available CP modes.</value>
		public ObservableCollectionFilterConditionsViewModel<NotifyValue<ControlEnumerations.FormMode>> AvailableCPModes
		{
			get
			{
				return this._AvailableCPModes;
			}
		}

		/// <summary>Gets the payment form mode command.</summary>
		/// <value>The payment form mode command.</value>
		public ICommand ChooseCPModeCommand
		{
			get
			{
				return this._ChooseCPModeCommand;
			}
		}

		/// <summary>Gets or sets the selected CP mode.</summary>
		/// <value>The selected CP mode.</value>
		public ControlEnumerations.FormMode SelectedCPMode
		{
			get
			{
				return this._SelectedCPMode;
			}
			set
			{
				if (this._SelectedCPMode == value)
					return;
				this._SelectedCPMode = value;
				this.OnPropertyChanged(() => this.SelectedCPMode);
			}
		}

		/// <summary>Created a <see cref="PSWGUSAePayChooseCPViewModel"/> instance.</summary>
		public PSWGUSAePayChooseCPViewModel()
			: base()
		{
			// Create is the default here and also the value OnReset restores.
			this._SelectedCPMode = ControlEnumerations.FormMode.Create;
			this._ChooseCPModeCommand = new DelegateCommand<NotifyValue<ControlEnumerations.FormMode>>(DoChooseCPModeCommand, CanDoChooseCPModeCommand);

			this._AvailableCPModes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<ControlEnumerations.FormMode>>();
			this._AvailableCPModes.AllItems.Add(new NotifyValue<ControlEnumerations.FormMode>(ControlEnumerations.FormMode.Import));
			this._AvailableCPModes.AllItems.Add(new NotifyValue<ControlEnumerations.FormMode>(ControlEnumerations.FormMode.Create));
		}

		/// <summary>Called when <see cref="P:ViewModelBase.IsInitializing"/> has changed value.</summary>
		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();
			// The choose command depends on IsInitializing, so it is re-queried when that value
			// changes.
			this.RaiseChooseCPEvents();
		}

		/// <summary>Resets the page to its initial state.</summary>
		internal override void OnReset()
		{
			base.OnReset();
			this.SelectedCPMode = ControlEnumerations.FormMode.Create;
		}

		private void DoChooseCPModeCommand(NotifyValue<ControlEnumerations.FormMode> value)
		{
			// Validate the command can be performed
			if (!CanDoChooseCPModeCommand(value))
				return;
			if (value == null)
				throw new System.ArgumentNullException(nameof(value));
			if (!IsValidChooseCPMode(value.Value))
				throw new System.ArgumentException(string.Format("Invalid form mode '{0}'.", value.Value.ToString()));
			// The choice is kept locally and only copied to the wizard by OnPageDeactivated when
			// moving forward.
			this.SelectedCPMode = value.Value;
			// Run next command
			this.RaiseRequestNext();
		}

		private bool CanDoChooseCPModeCommand(NotifyValue<ControlEnumerations.FormMode> value)
		{
			return
				!this.IsInitializing &&
				value != null &&
				IsValidChooseCPMode(value.Value) &&
				true;
		}

		/// <summary>
		/// Only Create and Import are accepted. Any other form mode disables the command.
		/// </summary>
		private bool IsValidChooseCPMode(ControlEnumerations.FormMode formMode)
		{
			switch (formMode)
			{
				case ControlEnumerations.FormMode.Create:
				case ControlEnumerations.FormMode.Import:
					return true;
				default:
					return false;
			}
		}

		private void RaiseChooseCPEvents()
		{
			this._ChooseCPModeCommand.RaiseCanExecuteChanged();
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

		/// <summary>Signals that the page is no longer active and is being left.</summary>
		/// <param name="nextPageType">Type of the next page.</param>
		/// <param name="e">Cancel event arguments.</param>
		protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
		{
			// Only forward navigation stores the mode, so Back or Restart leaves the wizard's
			// value as it was.
			if (nextPageType == this.GetNextPageType())
			{
				this.PaymentSetupWizardGatewayViewModel.SelectedCPMode = this.SelectedCPMode;
			}
			base.OnPageDeactivated(nextPageType, e);
		}

		/// <summary>Gets the next <see cref="GatewayPageType"/> in the sequence. The default implementation is to return <see cref="GatewayPageType.USAePayConfigureSourceKey"/>.</summary>
		/// <returns>The <see cref="GatewayPageType"/> that follows the one currently selected.</returns>
		protected override GatewayPageType GetNextPageTypeCore()
		{
			return GatewayPageType.USAePayConfigureSourceKey;
		}

		/// <summary>Gets the back <see cref="GatewayPageType"/> in the sequence. The default implementation is to return <see cref="GatewayPageType.USAePayChooseNewExistingKey"/>.</summary>
		/// <returns>The <see cref="GatewayPageType"/> that preceeds the one currently selected.</returns>
		protected override GatewayPageType GetBackPageTypeCore()
		{
			return GatewayPageType.USAePayChooseNewExistingKey;
		}

		/// <summary>Gets the description of the page.</summary>
		/// <returns>The description text.</returns>
		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.USAePayChooseCP.Description");
		}
	}
}
