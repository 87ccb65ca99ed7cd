/*
 * Form-level model shared by all pages of the mass-add-deposit wizard; each page reads and writes
 * it through FormModel. The deposit-info page fills SelectedDepositCode, which also sets
 * PreferredAmount, and fills DepositTransactionDate. The limit-options page sets
 * BaseLimitOptionsViewModel. The preview page reads these plus LimitToShutoffAccountsOnly and
 * stores CreatedDepositTranMasterIds, which the review page then reads. Each setter ignores an
 * equal value and otherwise raises PropertyChanging and PropertyChanged around the assignment.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Deposits;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddDepositWizard
{
    public class MadwViewModel : WizardFormViewModel
    {
        #region Global Variables
        /// <summary>
        /// Replaced with a fresh instance on each forward arrival at the limit-options page. Its
        /// export becomes the server filter in the preview.
        /// </summary>
        private BaseLimitOptionsViewModel baseLimitOptionsViewModel;
        private DepositCodeViewModel selectedDepositCode;
        /// <summary>
        /// Amount sent to the server for the preview. It defaults to the selected code's
        /// DepositCost, but the public setter lets it differ afterwards.
        /// </summary>
        private decimal preferredAmount;
        /// <summary>
        /// Holds default(DateTime) until the deposit-info page sets it to today.
        /// </summary>
        private DateTime depositTransactionDate;
        /// <summary>
        /// When true, the preview adds a shut-off filter table to the exported limit options.
        /// </summary>
        private bool limitToShutoffAccountsOnly;
        /// <summary>
        /// Null until the preview page commits; the review page calls ToArray on it.
        /// </summary>
        private List<long> createdDepositTranMasterIds;
        #endregion

        #region Constructor and Destructor
        public MadwViewModel()
        {
            this.FormText = ResourceHolder.GetString("MassAddDepositWizard_Title");
        }
        #endregion
        
        #region Properties
        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel
        {
            get
            {
                return this.baseLimitOptionsViewModel;
            }
            set
            {
                if (this.baseLimitOptionsViewModel != value)
                {
                    this.OnPropertyChanging(() => this.BaseLimitOptionsViewModel);
                    this.baseLimitOptionsViewModel = value;
                    this.OnPropertyChanged(() => this.BaseLimitOptionsViewModel);
                }
            }
        }
        public DepositCodeViewModel SelectedDepositCode
        {
            get
            {
                return this.selectedDepositCode;
            }
            set
            {
                if (this.selectedDepositCode != value)
                {
                    this.OnPropertyChanging(() => this.SelectedDepositCode);
                    this.selectedDepositCode = value;
                    this.OnPropertyChanged(() => this.SelectedDepositCode);

                    // A null selection leaves the previous amount in place. A new code, for
                    // example one with DepositCost 50.00, resets PreferredAmount to 50.00 after
                    // SelectedDepositCode has been announced, overwriting any amount entered
                    // earlier.
                    if (value != null)
                    {
                        this.PreferredAmount = value.DepositCost;
                    }
                }
            }
        }
        public decimal PreferredAmount
        {
            get
            {
                return this.preferredAmount;
            }
            set
            {
                if (this.preferredAmount != value)
                {
                    this.OnPropertyChanging(() => this.PreferredAmount);
                    this.preferredAmount = value;
                    this.OnPropertyChanged(() => this.PreferredAmount);
                }
            }
        }
        public DateTime DepositTransactionDate
        {
            get
            {
                return this.depositTransactionDate;
            }
            set
            {
                if (this.depositTransactionDate != value)
                {
                    this.OnPropertyChanging(() => this.DepositTransactionDate);
                    this.depositTransactionDate = value;
                    this.OnPropertyChanged(() => this.DepositTransactionDate);
                }
            }
        }
        public bool LimitToShutoffAccountsOnly
        {
            get
            {
                return this.limitToShutoffAccountsOnly;
            }
            set
            {
                if (this.limitToShutoffAccountsOnly != value)
                {
                    this.OnPropertyChanging(() => this.LimitToShutoffAccountsOnly);
                    this.limitToShutoffAccountsOnly = value;
                    this.OnPropertyChanged(() => this.LimitToShutoffAccountsOnly);
                }
            }
        }
        public List<long> CreatedDepositTranMasterIds
        {
            get
            {
                return this.createdDepositTranMasterIds;
            }
            set
            {
                if (this.createdDepositTranMasterIds != value)
                {
                    this.OnPropertyChanging(() => this.CreatedDepositTranMasterIds);
                    this.createdDepositTranMasterIds = value;
                    this.OnPropertyChanged(() => this.CreatedDepositTranMasterIds);
                }
            }
        }
        #endregion
    }
}
