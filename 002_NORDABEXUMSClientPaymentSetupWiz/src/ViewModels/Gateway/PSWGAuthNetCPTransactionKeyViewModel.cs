/*
 * View model for the last AuthNetCP step, where the user enters a login ID and a transaction key.
 * Next is enabled only once IsTransactionKeyPage is true and both strings are non-empty, and every
 * setter re-raises Next's can-execute to keep the button current. When the page is left forward,
 * toward EditGateway, the two values are copied onto PaymentSetupWizardGatewayViewModel. Leaving
 * through Back or Restart copies nothing. OnReset clears the flag and both strings.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	public class PSWGAuthNetCPTransactionKeyViewModel : PSWGPageViewModelBase
	{
		private bool _IsTransactionKeyPage;
		/// <summary>
		/// These values live only on this view model until forward navigation copies them out in
		/// OnPageDeactivated.
		/// </summary>
		private string _LoginID;
        private string _TransactionKey;

		public bool IsTransactionKeyPage
		{
			get
			{
				return _IsTransactionKeyPage;
			}
			set
			{
				if (_IsTransactionKeyPage == value)
				{
					return;
				}

				_IsTransactionKeyPage = value;
				OnPropertyChanged<bool>(() => IsTransactionKeyPage);
				RaiseNextCanExecuteChanged();
			}
		}

		public string LoginID
		{
			get
			{
				return _LoginID;
			}
			set
			{
				// Uses ordinal string equality, so an unchanged value raises no notification.
				if (_LoginID == value)
				{
					return;
				}

				_LoginID = value;
                OnPropertyChanged<string>(() => LoginID);
				RaiseNextCanExecuteChanged();
			}
		}

		public string TransactionKey
		{
			get
			{
				return _TransactionKey;
			}
			set
			{
				if (_TransactionKey == value)
				{
					return;
				}

				_TransactionKey = value;
                OnPropertyChanged<string>(() => TransactionKey);
				RaiseNextCanExecuteChanged();
			}
		}

		public PSWGAuthNetCPTransactionKeyViewModel() : base()
        {
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();

            RaiseNextCanExecuteChanged();
        }

        internal override void OnReset()
        {
            base.OnReset();

	        IsTransactionKeyPage = false;
            // Null makes String.IsNullOrEmpty true, so Next is disabled again after a reset.
            LoginID = null;
	        TransactionKey = null;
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
            // String.IsNullOrEmpty does not trim, so a key of a single space counts as entered.
            // Example: LoginID "abc" with TransactionKey null gives false.
            return !IsInitializing && IsTransactionKeyPage && !String.IsNullOrEmpty(LoginID) && !String.IsNullOrEmpty(TransactionKey);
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
            // GetNextPageType resolves to EditGateway here, so the values are stored only when
            // moving forward. Going back to AuthNetCPSilentPost leaves any values stored earlier
            // untouched.
            if (nextPageType == GetNextPageType())
            {
                PaymentSetupWizardGatewayViewModel.CPLoginID = LoginID;
                PaymentSetupWizardGatewayViewModel.CPTransactionKey = TransactionKey;
            }

            // The base handling runs after the copy, so the shared values are already set by then.
            base.OnPageDeactivated(nextPageType, e);
        }

        protected override GatewayPageType GetNextPageTypeCore()
        {
            return GatewayPageType.EditGateway;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            return GatewayPageType.AuthNetCPSilentPost;
        }

		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.AuthNetCPTransactionKey.Description");
		}
	}
}
