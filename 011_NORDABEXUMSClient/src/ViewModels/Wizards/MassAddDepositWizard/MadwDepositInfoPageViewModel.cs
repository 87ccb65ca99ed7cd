/*
 * First page of the mass-add-deposit wizard, where the user picks the deposit code to create or
 * increase. A forward arrival loads the company's deposit codes from the server and exposes them
 * as a collection view grouped by deposit category. It also stamps today's date into the shared
 * MadwViewModel. Moving on requires a SelectedDepositCode on that shared model and leads to
 * MadwLimitOptionsPageViewModel. The page has no back page and hides Finish.
 */
using System;
using System.Windows.Data;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Deposits;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddDepositWizard
{
    public class MadwDepositInfoPageViewModel : WizardPageViewModel<MadwViewModel>
    {
        #region Global Variables
        /// <summary>
        /// Replaced on every forward activation; the private setter means only this page's code can
        /// assign it.
        /// </summary>
        private ListCollectionView depositCodesCollectionView;
        #endregion

        #region Constructor and Destructor
        public MadwDepositInfoPageViewModel()
        {
            Name = "Deposit Info";
            Description = "Information about what kind of deposit to create or increase.";
        }
        #endregion

        #region Properties
        public ListCollectionView DepositCodesCollectionView
        {
            get
            {
                return this.depositCodesCollectionView;
            }
            private set
            {
                if (this.depositCodesCollectionView != value)
                {
                    this.OnPropertyChanging(() => this.DepositCodesCollectionView);
                    this.depositCodesCollectionView = value;
                    this.OnPropertyChanged(() => this.DepositCodesCollectionView);
                }
            }
        }
        #endregion

        #region WizardPageViewModel Methods
        protected override bool GetCanCancelCore()
        {
            return true;
        }
        protected override bool GetCanFinishCore()
        {
            return false;
        }
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }
        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection direction)
        {
            // Only forward arrivals reload, so returning from the limit-options page keeps the
            // loaded list, the user's selection and the date.
            if (direction == MoveDirection.Forward)
            {
                // One server call for the current CompanyID; its DepositCodes feed the view built
                // below.
                var preReqWrapper = RemoteObjects.Invoke<ITransactionUtils, DepositMasterPreRequisiteWrapper>(u => u.PrePopulateDepositMaster(AccessManager.CompanyID));
                using (this.DeferUpdate())
                {
                    DepositCodeViewModelCollection depositCodes = new DepositCodeViewModelCollection(preReqWrapper.DepositCodes);
                    this.DepositCodesCollectionView = new ListCollectionView(depositCodes);
                    // nameof yields the property path "DepositType.Description", so codes are
                    // grouped by the description of their deposit category.
                    var groupByType = nameof(DepositCode.DepositType) + "." + nameof(DepositCategory.Description);
                    this.DepositCodesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription(groupByType));

                    // Resets the transaction date to today on each forward entry. The preview page
                    // later passes this date to MassAddDeposits.
                    this.FormModel.DepositTransactionDate = DateTime.Today;
                }
            }
        }


        protected override void OnDeactivated(MoveDirection direction)
        {
        }

        protected override bool ValidateMoveBackCore()
        {
            // Moving back never validates here; together with the null back page, the wizard
            // cannot leave its first page backwards.
            return false;
        }

        protected override bool ValidateMoveNextCore()
        {

            // The selected code is the only requirement. PreferredAmount is already filled from it
            // by the MadwViewModel setter.
            return this.FormModel.SelectedDepositCode != null;
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(MadwLimitOptionsPageViewModel);
        }
        #endregion

        #region Hiding Back and Finish buttons
        protected override Type GetBackPageModelCore()
        {
            return null;
        }
        protected override bool GetShowFinishButton()
        {
            return false;
        }
        protected override PageVisibilityOverride GetShowNextButtonOverride()
        {
            return PageVisibilityOverride.Show;
        }
        protected override PageVisibilityOverride GetShowFinishButtonOverride()
        {
            return PageVisibilityOverride.Hide;
        }
        #endregion
    }
}
