/*
 * View model for the AuthNetCP silent-post step. It offers a command that puts a fixed relay URL
 * on the clipboard, and it holds Next disabled until IsSilentPostSet is true. Changes to that flag
 * or to IsInitializing re-raise Next's can-execute, and OnReset clears the flag. Back returns to
 * AuthNetCPLogin and Next moves to AuthNetCPTransactionKey.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	public class PSWGAuthNetCPSilentPostViewModel : PSWGPageViewModelBase
	{
        /// <summary>
        /// Created once in the constructor and exposed read-only through CopySilentPostUrlCommand
        /// for binding.
        /// </summary>
        private readonly DelegateCommand _CopySilentPostUrlCommand;
		private bool _IsSilentPostSet;

		public bool IsSilentPostSet
		{
			get
			{
				return _IsSilentPostSet;
			}
			set
			{
				if (_IsSilentPostSet == value)
				{
					return;
				}

				_IsSilentPostSet = value;
				OnPropertyChanged<bool>(() => IsSilentPostSet);
				// GetCanDoNextCommandCore reads this flag, so the Next button must re-query its
				// state after each change.
				RaiseNextCanExecuteChanged();
			}
		}

        public ICommand CopySilentPostUrlCommand
        {
            get { return _CopySilentPostUrlCommand; }
        }

		public PSWGAuthNetCPSilentPostViewModel() : base()
        {
            // The can-execute delegate always returns true, so the copy command is available even
            // while the page is initializing.
            _CopySilentPostUrlCommand = new DelegateCommand(DoCopySilentPostUrlCommand, CanDoCopySilentPostUrlCommand);
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();

            RaiseNextCanExecuteChanged();
        }

        internal override void OnReset()
        {
            base.OnReset();

	        IsSilentPostSet = false;
        }

        private void DoCopySilentPostUrlCommand()
        {
            // Direct invocations are guarded by the same check that the binding uses.
            if (!CanDoCopySilentPostUrlCommand())
            {
                return;
            }

            const string silentPostURL = "http://relay.example/relay/gateway/service/PostAuthorizeNet";
            // SetText replaces whatever text the clipboard held. Copying does not set
            // IsSilentPostSet, so the user must still confirm separately.
            Clipboard.SetText(silentPostURL);
        }

        private bool CanDoCopySilentPostUrlCommand()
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

        protected override bool GetCanDoNextCommandCore()
        {
            // Copying the URL alone does not unlock Next; IsSilentPostSet must also be true.
            return !IsInitializing && IsSilentPostSet;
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
            return GatewayPageType.AuthNetCPTransactionKey;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            return GatewayPageType.AuthNetCPLogin;
        }

		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.AuthNetCPSilentPost.Description");
		}
	}
}
