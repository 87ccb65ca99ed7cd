/*
 * Drives the edit-NSF dialog's Save and Cancel commands on top of the inherited NSF editing state.
 * Save first calls the inherited SaveNSF. When IsMiscStatementPostAndCreate is set, it then passes
 * the saved values to an NSFPostAndCreateMiscStatementHelper to post and create the miscellaneous
 * statement. A successful save closes the window with true and Cancel closes it with false.
 * IsProcessing keeps both commands disabled during the post-and-create path.
 */
using System.Linq.Expressions;
using System.Windows.Input;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Transactions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF
{
    public class EditNSFWindowViewModel: EditNSFViewModelBase
    {


        #region -----Private Read-Only Variables-----

        private readonly DelegateCommand _SaveCommand;
        private readonly DelegateCommand _CancelCommand;
        

        #endregion


        #region ----- Private Helper Variables -----
        /// <summary>
        /// Created anew on each successful post-and-create save and stays null until the first one.
        /// </summary>
        private Client.Common.ViewModels.Transactions.EditNSF.Helpers.NSFPostAndCreateMiscStatementHelper PostAndCreateHelper;
        #endregion

        #region -----Public Properties-----

        #region -----Command Properties-----

        public ICommand SaveCommand
        {
            get { return _SaveCommand; }
        }


        public ICommand CancelCommand
        {
            get { return _CancelCommand; }
        }

        #endregion


        #region -----Other Properties-----
        private bool _IsProcessing;
        /// <summary>
        /// Read by both CanExecute checks, so while it is true neither Save nor Cancel can run; the
        /// setter raises PropertyChanged only when the value actually changes.
        /// </summary>
        public bool IsProcessing
        {
            get { return _IsProcessing; }

            set
            {
                if (_IsProcessing != value)
                {
                    _IsProcessing = value;
                    OnPropertyChanged("IsProcessing");
                }
            }
        }
        #endregion


        #region -----Constructor-----

        public EditNSFWindowViewModel()
        {
            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CancelCommand = new DelegateCommand(DoCancelCommand, CanDoCancelCommand);
        }

        #endregion

        #endregion


        #region -----Private Methods-----

        #region -----Command Methods-----

        private void DoSaveCommand()
        {
            //Check CanExecute
            if (!CanDoSaveCommand())
            {
                return;
            }
            // Without post-and-create, a failed SaveNSF leaves the window open and changes nothing
            // else here.
            if (this.IsMiscStatementPostAndCreate == false)
            {
                if (SaveNSF())
                {
                    RaiseRequestClose(true); //OK
                    return;
                }
            }
            else
            {
                // Set before saving so both commands stay disabled through the save and the post;
                // if SaveNSF fails it is reset to false so the user can try again.
                IsProcessing = true;

                if (SaveNSF())
                {
                    // The helper receives the values current at this moment, after the save has
                    // succeeded.
                    PostAndCreateHelper = new Helpers.NSFPostAndCreateMiscStatementHelper(this.IsMiscStatementPostAndCreate, this.MiscStatementDueDate, this.ReversalTranDate, this.ActiveNsfFee,
                        this.NsfMasterID, this.StatementReportListSelection, this.OwnerForm);

                    PostAndCreateHelper.PostAndCreateMiscStatementProcess();
                    // Blocks the calling thread for three seconds after the process returns, then
                    // copies the helper's IsProcessing back.
                    System.Threading.Thread.Sleep(3000);
                    IsProcessing = PostAndCreateHelper.IsProcessing;

                    // Closes with true whatever value IsProcessing took from the helper.
                    RaiseRequestClose(true); //OK
                    return;
                }
                else IsProcessing = false;
            }
        }

       
   

        private bool CanDoSaveCommand()
        {
            return (CanDoSave && !IsProcessing);
        }


        private void DoCancelCommand()
        {
            //Check CanExecute
            if (!CanDoCancelCommand())
            {
                return;
            }

            RaiseRequestClose(false); 
        }


        private bool CanDoCancelCommand()
        {
            return (CanDoCancel && !IsProcessing);
        }

        #endregion


        #region -----Helper Methods-----

        /// <summary>
        /// Both overrides only forward to the base implementation.
        /// </summary>
        protected override void RaiseSaveEvents()
        {
            base.RaiseSaveEvents();
        }


        protected override void RaiseCancelEvents()
        {
            base.RaiseCancelEvents();
        }

        #endregion
        #endregion
    }

}
