/*
 * Opens the miscellaneous transaction wizard in the MDI host, modeless through Show or modal
 * through ShowDialog, and does nothing when no MDI host is available. Both pass a new controller
 * that the host uses as a factory: CreateInstance builds the view model and form and hooks
 * FormClosed so both are disposed when the user closes the form. If creation throws, an error box
 * is shown and null is returned instead of a form.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Forms.MiscellaneousTransactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;

namespace NORDABEX.UMS.Client.Common.Controllers.MiscellaneousTransactions
{
    public class MiscellaneousTransactionWizardController : IFormInstanceController<MiscellaneousTransactionWizardForm>
    {
        #region Fields

        /// <summary>
        /// Both entry points set this to TransactionsType.None; it also supplies CustomName.
        /// </summary>
        private readonly TransactionsType TransactionsWizardType;
        #endregion

        #region Form Methods

        public static void Show(UMSActivity FormActivityID, bool isLaunchedFromShutoff, string strLimitOptionXML)
        {
            ICUSIMDI mdi = AccessManager.CUSIMDI;
            if (mdi == null)
                return;
            mdi.ShowFormEx(new MiscellaneousTransactionWizardController(isLaunchedFromShutoff, TransactionsType.None,strLimitOptionXML), FormActivityID);
        }

        public static void ShowDialog(UMSActivity FormActivityID, bool isLaunchedFromShutoff, string strLimitOptionXML)
        {
            ICUSIMDI mdi = AccessManager.CUSIMDI;
            if (mdi == null)
                return;
            mdi.ShowFormEx(new MiscellaneousTransactionWizardController(isLaunchedFromShutoff, TransactionsType.None, strLimitOptionXML), FormActivityID, ShowWindowStyle.ModalForm);
        }

        private static MiscellaneousTransactionWizardForm Create(bool IsLaunchedFromShutoff, TransactionsType TransactionsWizardType, string strLimitOption )
        {
            try
            {
                var vm = new MiscellaneousTransactionWizard(IsLaunchedFromShutoff, strLimitOption);
                var f = new MiscellaneousTransactionWizardForm();
                // The handler is static and unsubscribes itself when the form closes.
                f.FormClosed += Form_Closed;
                f.ViewModel = (MiscellaneousTransactionWizard)vm;
                return f;
            }
            catch (ExceptionManager.FacadeException ex)
            {
                // Facade exceptions and other exceptions get the same error box titled with the
                // wizard's resource string.
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex),
                    FWK.UI.ResourceHolder.GetString(nameof(FWK.UI.ResourceKeys.MiscellaneousTransaction_Title)),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex),
                    FWK.UI.ResourceHolder.GetString(nameof(FWK.UI.ResourceKeys.MiscellaneousTransaction_Title)),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }

        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            // The handler is only meant for wizard forms; any other sender raises an
            // ArgumentException.
            if (!(sender is MiscellaneousTransactionWizardForm f))
                throw new ArgumentException("Type mismatch", nameof(sender));

            try
            {
                // Unsubscribing first means cleanup runs once per form.
                f.FormClosed -= Form_Closed;
                // Only a user close disposes the form and view model here; other close reasons
                // return without disposing.
                if (e.CloseReason != CloseReason.UserClosing)
                    return;
                // The view model is taken before the form is disposed, then disposed itself.
                var vm = f.ViewModel;
                f.Dispose();
                vm?.Dispose();
            }
            catch
            {
                // assume the form is already disposed
            }
        }

        #endregion

        #region Properties
        public bool IsLaunchedFromShutoff { get; set; }
        public string strLimitOptionXML { get; set; }
        #endregion

        #region Constructor

        private MiscellaneousTransactionWizardController(bool isLaunchedFromShutoff, TransactionsType TransactionsWizardType, string strLimitOptionXML)
        {
            IsLaunchedFromShutoff = isLaunchedFromShutoff;
            this.TransactionsWizardType = TransactionsWizardType;
            this.strLimitOptionXML = strLimitOptionXML;
        }

        #endregion

        #region Controller Methods

        /// <summary>
        /// With the None type from both entry points this always yields "None".
        /// </summary>
        public string CustomName => TransactionsWizardType.ToString();
        
        /// <summary>
        /// Called by the MDI host; returns null when creation failed and the error box was shown.
        /// </summary>
        public MiscellaneousTransactionWizardForm CreateInstance()
        {
            return Create(IsLaunchedFromShutoff, TransactionsWizardType, strLimitOptionXML);
        }

        #endregion
    }
}
