/*
 * Third wizard page: it shows the deposit changes the server would make and commits them when the
 * user moves on. Every activation, in either direction, exports the limit options to a DataSet and
 * optionally adds a shut-off filter table. It then sends the XML, with the chosen deposit ID and
 * preferred amount, to ListDepositMutationsForReview. Moving forward sends the previewed list to
 * MassAddDeposits and stores the returned deposit transaction master IDs on the shared
 * MadwViewModel, where the review page reads them.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddDepositWizard
{
    public class MadwPreviewPageViewModel : WizardPageViewModel<MadwViewModel>
    {
        #region Global Variables
        /// <summary>
        /// Holds the mutations shown to the user. The same list is what MassAddDeposits receives on
        /// the way forward, so the saved changes are the previewed ones.
        /// </summary>
        private List<MadwDepositMutation> unsavedDeposits;

        #endregion

        #region Constructor and Destructor
        public MadwPreviewPageViewModel()
        {
            Name = "Preview Deposit Changes";
            Description = "Preview the actions the wizard plans to take.";
        }
        #endregion

        #region Properties
        public List<MadwDepositMutation> UnsavedDeposits
        {
            get
            {
                return this.unsavedDeposits;
            }
            set
            {
                if (this.unsavedDeposits != value)
                {
                    this.OnPropertyChanging(() => this.UnsavedDeposits);
                    this.unsavedDeposits = value;
                    this.OnPropertyChanged(() => this.UnsavedDeposits);
                }
            }
        }
        #endregion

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
            // Runs on every activation, not only forward ones, so the preview is rebuilt from the
            // current filters and amount each time the page is shown.
            var baseLimitOptionsDataSet = this.FormModel.BaseLimitOptionsViewModel.Export();
            if (this.FormModel.LimitToShutoffAccountsOnly)
            {
                // When only shut-off accounts are wanted, a one-row table "tblIsOnShutoff" with
                // IsShutOff = 1 is added before the XML is produced. The filter therefore reaches
                // the server inside the same XML document.
                var selectPropertibyByBackgroundListDataTable = new DataTable("tblIsOnShutoff");
                selectPropertibyByBackgroundListDataTable.Columns.Add("IsShutOff", typeof(int));
                selectPropertibyByBackgroundListDataTable.Rows.Add(1);
                baseLimitOptionsDataSet.Tables.Add(selectPropertibyByBackgroundListDataTable);
            }
            var baseLimitOptionsXml = baseLimitOptionsDataSet.GetXml();

            // The server returns a ModelCollection; ToList turns it into the List that the
            // property exposes, and the setter raises change notifications for it.
            this.UnsavedDeposits = RemoteObjects.Invoke<ITransaction, ModelCollection<MadwDepositMutation>>(t => t.ListDepositMutationsForReview(baseLimitOptionsXml, this.FormModel.SelectedDepositCode.DepositID, this.FormModel.PreferredAmount)).ToList();
        }
        protected override void OnDeactivated(MoveDirection direction)
        {
            // Only a forward move commits; going back to the limit options saves nothing.
            if (direction == MoveDirection.Forward)
            {
                
                // The date comes from the deposit-info page, and the user and company from
                // AccessManager. The returned IDs identify the created deposit transactions for
                // the review page.
                this.FormModel.CreatedDepositTranMasterIds = RemoteObjects.Invoke<ITransaction, List<long>>(t => t.MassAddDeposits(
                                                                                        this.UnsavedDeposits.ToModelCollection(), 
                                                                                        AccessManager.UserIDNo,
                                                                                        AccessManager.CompanyID,
                                                                                        this.FormModel.SelectedDepositCode.DepositID,
                                                                                        this.FormModel.DepositTransactionDate
                                                                                        ));

            }
        }
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }


        protected override System.Type GetNextPageModelCore()
        {
            return null;
        }
        #endregion
        protected override System.Type GetBackPageModelCore()
        {
            return typeof(MadwLimitOptionsPageViewModel);
        }
    }
}
