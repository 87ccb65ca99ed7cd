/*
 * Walks the user through customizing the USAePay payment form. A command copies the form text from
 * the assembly resources to the clipboard, and the user then confirms customizing and text
 * replacement and enters the resulting form link. Next is allowed only when both confirmations are
 * set, the link is non-empty and the page is not initializing. On a forward move the link is
 * handed to the shared gateway view model. The page leads to EditGateway and goes back to
 * USAePayCopyKeyValue.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	using NORDABEX.UMS.Client.ViewModels;
	using NORDABEX.UMS.Client.PaymentSetupWizard.Properties;
	using System.Windows;
	using System.Windows.Input;

	public class PSWGUSAePayConfigureFormViewModel : PSWGPageViewModelBase
	{
		#region Enumerations
		#endregion

		#region Constants
		#endregion

		#region Fields

		private readonly DelegateCommand _CopyToClipboardCommand;
		private bool _IsCustomizing;
		private bool _IsTextReplaced;
		private bool _IsPostToUrl;
		private string _PaymentFormLink;

		#endregion

		#region Properties

		#region Binding

		#region Read-Only

		public bool IsCustomizing
		{
			get
			{
				return _IsCustomizing;
			}
			set
			{
				if (this._IsCustomizing == value)
				{
					return;
				}
				this._IsCustomizing = value;
				OnPropertyChanged(() => this.IsCustomizing);
				RaiseNextCanExecuteChanged();
			}
		}

		public bool IsTextReplaced
		{
			get
			{
				return _IsTextReplaced;
			}
			set
			{
				if (this._IsTextReplaced == value)
				{
					return;
				}
				this._IsTextReplaced = value;
				OnPropertyChanged(() => this.IsTextReplaced);
				RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// IsPostToUrl is not part of the Next rule, so its setter does not call
		/// RaiseNextCanExecuteChanged.
		/// </summary>
		public bool IsPostToUrl
		{
			get
			{
				return _IsPostToUrl;
			}
			set
			{
				if (this._IsPostToUrl == value)
				{
					return;
				}
				this._IsPostToUrl = value;
				OnPropertyChanged(() => this.IsPostToUrl);
			}
		}

		/// <summary>
		/// String equality compares by value, so retyping the same link raises no notification.
		/// </summary>
		public string PaymentFormLink
		{
			get
			{
				return _PaymentFormLink;
			}
			set
			{
				if (this._PaymentFormLink == value)
				{
					return;
				}
				this._PaymentFormLink = value;
				OnPropertyChanged(() => this.PaymentFormLink);
				RaiseNextCanExecuteChanged();
			}
		}

		public ICommand CopyToClipboardCommand
		{
			get
			{
				return _CopyToClipboardCommand;
			}
		}

		#endregion

		#endregion

		#region Non-Binding
		#endregion

		#endregion

		#region Constructors

		public PSWGUSAePayConfigureFormViewModel()
		{
			// The copy command's predicate always returns true, so copying is available even
			// during initialization.
			this._CopyToClipboardCommand = new DelegateCommand(DoCopyToClipboardCommand, CanDoCopyToClipboardCommand);
		}

		#endregion

		#region Initializers
		#endregion

		#region Methods

		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();
			// The Next rule checks IsInitializing first, so availability is re-queried whenever
			// that state changes.
			RaiseNextCanExecuteChanged();
		}

		internal override void OnReset()
		{
			base.OnReset();
			// Reset goes through the setters, so bound controls are notified and Next is
			// re-evaluated.
			this.IsCustomizing = false;
			this.IsTextReplaced = false;
			this.IsPostToUrl = false;
			this.PaymentFormLink = null;
		}

		private void DoCopyToClipboardCommand()
		{
			if (!CanDoCopyToClipboardCommand())
			{
				return;
			}

			Clipboard.SetText(Resources.USAePayForm);
		}

		private bool CanDoCopyToClipboardCommand()
		{
			return true;
		}

		#endregion

		#region Event Handlers
		#endregion

		#region Accessors

		protected override System.Windows.Visibility GetNextButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override System.Windows.Visibility GetBackButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override System.Windows.Visibility GetRestartButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Example: both confirmations true with PaymentFormLink null or empty still returns false;
		/// any non-empty link makes it true.
		/// </summary>
		protected override bool GetCanDoNextCommandCore()
		{
			if (IsInitializing)
			{
				return false;
			}
			if (!IsCustomizing)
			{
				return false;
			}
			if (!IsTextReplaced)
			{
				return false;
			}
			if (string.IsNullOrEmpty(PaymentFormLink))
			{
				return false;
			}
			return true;
		}

		protected override bool GetCanDoBackCommandCore()
		{
			return true;
		}

		protected override bool GetCanDoRestartCommandCore()
		{
			return true;
		}

		protected override void OnPageDeactivated(GatewayPageType nextPageType, System.ComponentModel.CancelEventArgs e)
		{
			// The link is published only when leaving forward to EditGateway; going Back leaves
			// the shared value unchanged.
			if (nextPageType == GetNextPageType())
			{
				PaymentSetupWizardGatewayViewModel.USAePayPaymentFormLink = PaymentFormLink;
			}
			base.OnPageDeactivated(nextPageType, e);
		}

		protected override GatewayPageType GetNextPageTypeCore()
		{
			return GatewayPageType.EditGateway;
		}

		protected override GatewayPageType GetBackPageTypeCore()
		{
			return GatewayPageType.USAePayCopyKeyValue;
		}

		#region Property Values

		protected override string GetDescriptionCore()
		{
			return FWK.UI.ResourceHolder.GetString("PaymentSetupWizard.USAePayConfigureForm.Description");
		}

		#endregion

		#endregion
	}
}
