/*
 * Dialog form of the NSF payment-method picker. OK is enabled exactly when the inherited
 * CanContinue is true and closes the window with true. Cancel is always enabled and closes it with
 * false. The window title comes from the SelectNsfPayMethodDetails resource string.
 */
using System.Windows.Controls;
using System.Windows.Input;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Transactions;


namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF
{
    public class SelectNSFPayMethodsWindowViewModel : SelectNSFPayMethodsViewModelBase
    {


        #region ----- Private Read-Only Variables -----

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CancelCommand;

        #endregion


        #region ----- Public Properties -----

        #region ----- Command Properties -----

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }


        public ICommand CancelCommand
        {
            get { return _CancelCommand; }
        }

        #endregion
        #endregion


        #region ----- Constructors -----

        public SelectNSFPayMethodsWindowViewModel()
        {
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOkCommand);
            _CancelCommand = new DelegateCommand(DoCancelCommand, CanDoCancelCommand);
        }

        #endregion


        #region ----- Private Methods -----

        #region ----- Command Methods -----

        private void DoOKCommand()
        {
            //Check CanExecute
            if (!CanDoOkCommand())
            {
                // Re-checks CanContinue because Execute can be invoked without first consulting
                // CanExecute.
                return;
            }


            RaiseRequestClose(true); //OK
        }


        private bool CanDoOkCommand()
        {
            return CanContinue;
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


        /// <summary>
        /// Always true, so Cancel works even while a populate is still running.
        /// </summary>
        private bool CanDoCancelCommand()
        {
            return true;
        }

        #endregion


        #region ----- Helper Methods -----

        /// <summary>
        /// Only forwards to the base, which re-raises CanContinue and the totals.
        /// </summary>
        protected override void RaiseContinueEvents()
        {
            base.RaiseContinueEvents();
        }


        protected override string GetFormText()
        {
            return ResourceHolder.GetString("SelectNsfPayMethodDetails");
        }

        #endregion
        #endregion


    }

}
