/*
 * View model for the AuthNetCP login step of the gateway wizard. The page only gates navigation:
 * the user must set both IsLoggedIn and IsSettingsOpen, and the base page class asks the Core
 * overrides for button visibility, command availability and the neighbouring pages. Each change to
 * either flag, or to the base IsInitializing state, re-raises the Next command's can-execute so
 * the button refreshes. Back leads to AuthNetCPCopyUrl, Next leads to AuthNetCPSilentPost, and
 * OnReset clears both flags.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	public class PSWGAuthNetCPLoginViewModel : PSWGPageViewModelBase
	{
		/// <summary>
		/// Both flags start false, so Next stays disabled until the user has set both.
		/// </summary>
		private bool _IsLoggedIn;
		private bool _IsSettingsOpen;

		public bool IsLoggedIn
		{
			get
			{
				return _IsLoggedIn;
			}
			set
			{
				// The equal-value guard avoids redundant change notifications and needless
				// re-queries of the Next command.
				if (_IsLoggedIn == value)
				{
					return;
				}

				_IsLoggedIn = value;
				OnPropertyChanged<bool>(() => IsLoggedIn);
				// GetCanDoNextCommandCore reads this flag, so the Next button's enabled state must
				// be re-evaluated after every change.
				RaiseNextCanExecuteChanged();
			}
		}

		public bool IsSettingsOpen
		{
			get
			{
				return _IsSettingsOpen;
			}
			set
			{
				if (_IsSettingsOpen == value)
				{
					return;
				}

				_IsSettingsOpen = value;
				OnPropertyChanged<bool>(() => IsSettingsOpen);
				RaiseNextCanExecuteChanged();
			}
		}

		public PSWGAuthNetCPLoginViewModel() : base()
        {
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();

            // Next also depends on IsInitializing, so without this re-raise the button could stay
            // disabled after initialization ends.
            RaiseNextCanExecuteChanged();
        }

        internal override void OnReset()
        {
            base.OnReset();

	        // Assigning through the properties rather than the fields raises notifications, so
	        // bound views and the Next button update after a reset.
	        IsLoggedIn = false;
	        IsSettingsOpen = false;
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

        protected override bool GetCanDoNextCommandCore()
        {
            // Example: IsLoggedIn true with IsSettingsOpen false gives false, so Next stays
            // disabled.
            return !IsInitializing && IsLoggedIn && IsSettingsOpen;
        }

        protected override bool GetCanDoBackCommandCore()
        {
            return true;
        }

        protected override bool GetCanDoRestartCommandCore()
        {
            return true;
        }

        protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
        {
            GetNextPageType();

            base.OnPageDeactivated(nextPageType, e);
        }

        protected override GatewayPageType GetNextPageTypeCore()
        {
            return GatewayPageType.AuthNetCPSilentPost;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            return GatewayPageType.AuthNetCPCopyUrl;
        }

		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.AuthNetCPLogin.Description");
		}
	}
}
