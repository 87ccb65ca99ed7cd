/*
 * Second wizard page, where the user narrows which customers or locations receive the deposit.
 * Each forward arrival creates a fresh BaseLimitOptionsViewModel on the shared MadwViewModel and
 * disables its exclude option. It also hands that model the form's owner and asks for Next to be
 * re-evaluated whenever the model changes. Leaving forward saves the global limit options, and
 * leaving back switches validation off. Next validates the options and, for the account-number
 * option, requires a Yes answer before moving to MadwPreviewPageViewModel.
 */
using System;
using System.ComponentModel;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Deposits;
using System.Windows.Forms;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;


namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddDepositWizard
{
    public class MadwLimitOptionsPageViewModel : WizardPageViewModel<MadwViewModel>
    {
        #region Constructor and Destructor
        public MadwLimitOptionsPageViewModel()
        {
            Name = "Limit Options";
            Description = "Filter to the customers/locations that will have their deposits modified.";
        }
        #endregion
        /// <summary>
        /// Any property change in the limit options can change whether Next is allowed, so the
        /// wizard is asked to requery it.
        /// </summary>
        private void _baseLimitOptionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.RaiseCanMoveNextChanged();
        }

        #region WizardPageViewModel Methods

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

        protected override void OnActivated(MoveDirection direction)
        {
            if (direction == MoveDirection.Forward)
            {
                // Only forward arrivals replace the options, so coming back from the preview page
                // keeps what the user entered.
                this.FormModel.BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
                this.FormModel.BaseLimitOptionsViewModel.IsExcludeEnabled = false;
                this.FormModel.BaseLimitOptionsViewModel.PropertyChanged += _baseLimitOptionsViewModel_PropertyChanged;
                this.FormModel.BaseLimitOptionsViewModel.Owner = this.FormModel.Owner;
            }

        }

        protected override void OnDeactivated(MoveDirection direction)
        {
            switch (direction)
            {
                case MoveDirection.Forward:
                    // Save global filter options always
                    this.FormModel.BaseLimitOptionsViewModel.SaveGlobalLimitOptions();
                    break;
                case MoveDirection.Back:
                    // Turn off validation 
                    if (this.FormModel.BaseLimitOptionsViewModel.IsValidating)
                    {
                        this.FormModel.BaseLimitOptionsViewModel.IsValidating = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Validation starts on the first Next attempt and stays on while the user remains on this
        /// page. Invalid options keep the user here.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            // Turn validation on if not already
            if (!this.FormModel.BaseLimitOptionsViewModel.IsValidating)
            {
                this.FormModel.BaseLimitOptionsViewModel.IsValidating = true;
            }

            // Check if view model is valid
            if (!this.FormModel.BaseLimitOptionsViewModel.IsValid)
            {
                return false;
            }

            // If by account number then ask if intension is search for ALL accounts matching filters minus limit options...
            if (this.FormModel.BaseLimitOptionsViewModel.SelectedLimitOption == LimitOptions.AccountNumber)
            {
                // The warning text comes from the resource holder. Any answer other than Yes keeps
                // the user on this page.
                String message = ResourceHolder.GetMessage(ClientExceptionName.MADWViewModel_EmptyAccountNumberList);
                var dlgResult = MessageBox.Show(this.Owner, message, this.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dlgResult != System.Windows.Forms.DialogResult.Yes)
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
            return typeof(MadwPreviewPageViewModel);
        }
        #endregion
        
        protected override Type GetBackPageModelCore()
        {
            // Back leads to the deposit-info page, which skips reloading on a backward arrival.
            return typeof(MadwDepositInfoPageViewModel);
        }
    }
}
