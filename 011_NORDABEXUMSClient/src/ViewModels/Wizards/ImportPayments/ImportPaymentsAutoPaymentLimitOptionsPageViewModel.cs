/*
 * Wizard page that hosts the limit options step of an auto-payment import, between the start page
 * and a format-specific next page. It owns one BaseLimitOptionsViewModel and forwards its Owner
 * and SyncObject settings to it. Every property change on that child asks the wizard to re-query
 * CanMoveNext. Moving next turns on the child's validation, requires it to be valid, and asks for
 * confirmation when the Selected Community option is chosen. The next page is chosen from the
 * format picked on the start page, and the next page reads the limit options and batch through
 * this page's properties.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;
using LimitOptions = NORDABEX.UMS.FWK.UI.ControlEnumerations.LimitOptions;
using PaymentWizardType = NORDABEX.UMS.FWK.UI.ControlEnumerations.PaymentWizardType;


namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
	public class ImportPaymentsAutoPaymentLimitOptionsPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Created once in the constructor and never replaced; the draft setup page reads it
        /// through BaseLimitOptionsViewModel.
        /// </summary>
        private readonly BaseLimitOptionsViewModel _BaseLimitOptionsViewModel;

        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel
        {
            get { return _BaseLimitOptionsViewModel; }
        }

        public ImportPaymentsStartPageViewModel PreviousViewModel
        {
            // Null when the page before this one is not the start page, and every lookup that goes
            // through it checks for that.
            get { return base.PreviousViewModel as ImportPaymentsStartPageViewModel; }
        }

        public BatchInformationViewModel SelectedBatch
        {
            // Returns null when there is no start page, so bindings see no batch instead of an
            // exception.
            get
            {
                if (PreviousViewModel == null)
                {
                    return null;
                }

                return PreviousViewModel.SelectedBatch;
            }
        }

        public override System.Windows.Forms.IWin32Window Owner
        {
            get { return base.Owner; }
            // Passed on to the child so that dialogs it shows use the same parent window as this
            // page.
            set
            {
                base.Owner = value;

                BaseLimitOptionsViewModel.Owner = value;
            }
        }

        public override System.ComponentModel.ISynchronizeInvoke SyncObject
        {
            get { return base.SyncObject; }
            // Passed on so the child marshals its notifications through the same synchronizing
            // object as the page.
            set
            {
                base.SyncObject = value;

                BaseLimitOptionsViewModel.SyncObject = value;
            }
        }

        public ImportPaymentsAutoPaymentLimitOptionsPageViewModel()
		{
            Name = ResourceHolder.GetString("PaymentWizard_AutoPayment_LimitOptions_Title");
			Description = ResourceHolder.GetString("PaymentWizard_AutoPayment_LimitOptions_Description");

            // Subscribed right after creation so that every change in the child refreshes the Next
            // button state.
            _BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            _BaseLimitOptionsViewModel.PropertyChanged += new PropertyChangedEventHandler(BaseLimitOptionsViewModel_PropertyChanged);
		}

        private void BaseLimitOptionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property of the child may affect whether the page can move on, so the property
            // name is ignored.
            RaiseCanMoveNextChanged();
        }

        #region WizardPageViewModel Members

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.None:

                    // Raised on activation with MoveDirection.None so that bindings pick up the
                    // batch chosen on the start page.
                    RaiseBatchEvents();

                    break;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.None:
                    
                    // The child stores the chosen limit options globally only on deactivation with
                    // MoveDirection.None.
                    BaseLimitOptionsViewModel.SaveGlobalLimitOptions();

                    break;

                case MoveDirection.Next:

                    // Validation is switched off again after a forward move, so the fields show no
                    // errors until the next attempt to move on.
                    if (BaseLimitOptionsViewModel.IsValidating)
                    {
                        BaseLimitOptionsViewModel.IsValidating = false;
                    }

                    break;
            }
        }

        protected override bool ValidateMoveNextCore()
        {
            // Turns validation on first so that IsValid and the bound fields report errors from
            // this attempt onward.
            if (!BaseLimitOptionsViewModel.IsValidating)
            {
                BaseLimitOptionsViewModel.IsValidating = true;
            }

            if (!BaseLimitOptionsViewModel.IsValid)
            {
                return false;
            }


            // Selected Community needs an explicit Yes in a warning box; No or closing the box
            // keeps the user on this page.
            if (BaseLimitOptionsViewModel.SelectedLimitOption == LimitOptions.SelectedCommunity)
            {
                string message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.r_LimitWizardCreditLimitNotReflectAllProperties);

                if (System.Windows.Forms.MessageBox.Show(Owner, message, Name, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            // With no start page there is no format to inspect, so the draft setup page is used by
            // default.
            if (PreviousViewModel == null)
            {
                return typeof(ImportPaymentsAutoPaymentSetupDraftPageViewModel);
            }

            // A missing format or a non-auto-payment format sends the user back to the start page
            // instead of going forward.
            if (PreviousViewModel.SelectedFormat == null || PreviousViewModel.SelectedFormat.PaymentWizardType != PaymentWizardType.AutoPayment)
            {
                return typeof(ImportPaymentsStartPageViewModel);
            }

            // The format ID maps to an AutoPaymentType: CreditCard goes to the credit-card
            // preview, Draft goes to draft setup, and any other value throws with the enum's name.
            var autoPaymentType = PreviousViewModel.SelectedFormat.ID.ToEnum<ControlEnumerations.AutoPaymentType>();
            switch (autoPaymentType)
			{
                case ControlEnumerations.AutoPaymentType.CreditCard:
                    return typeof(ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel);

                case ControlEnumerations.AutoPaymentType.Draft:
                    return typeof(ImportPaymentsAutoPaymentSetupDraftPageViewModel);

                default:
                    throw new NotImplementedException(PreviousViewModel.SelectedFormat.ID.ToEnum<ControlEnumerations.AutoPaymentType>().ToString());
			}

        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(ImportPaymentsStartPageViewModel);
        }

        #endregion

        private void RaiseBatchEvents()
        {
            // Notifies only SelectedBatch, which is read through the start page each time.
            OnPropertyChanged(() => SelectedBatch);
        }
    }
}
