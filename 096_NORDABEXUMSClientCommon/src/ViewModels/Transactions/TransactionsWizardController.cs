/*
 * Opens the transactions wizard form through the MDI host and tears it down when the user closes
 * it. Show wraps the requested wizard type in a controller and passes it to ShowFormEx.
 * CreateInstance then builds the wizard view model with its seven pages in order and selects the
 * type. When a type was given, it advances straight to the transactions page. The static
 * FormClosed handler unhooks itself and, for a user close, disposes the form and then its view
 * model.
 */
using NORDABEX.UMS.Client.Common.Forms.Transactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions
{
    public class TransactionsWizardController : IFormInstanceController<TransactionsWizardForm>
    {

        /// <summary>
        /// Opens the wizard with no preselected type, so it stays on its start page.
        /// </summary>
        public static void Show(UMSActivity FormActivityID)
        {
            TransactionsWizardController.Show(FormActivityID, TransactionsType.None);
        }

        public static void Show(UMSActivity FormActivityID, TransactionsType TransactionsWizardType)
        {
            var CUSIMDI = AccessManager.CUSIMDI;
            // Without an MDI parent nothing is shown and no error is raised.
            if (CUSIMDI == null)
                return;

            CUSIMDI.ShowFormEx(new TransactionsWizardController(TransactionsWizardType), FormActivityID);
        }

        private static TransactionsWizardForm Create(TransactionsType TransactionsWizardType)
        {
            TransactionsWizardFormViewModel newViewModel = new TransactionsWizardFormViewModel();

            newViewModel.SelectedTransactionsWizardType = TransactionsWizardType;
       
            // Page order here is the navigation order: start, transactions, account payment
            // selection, reversal edit, NSF pay method selection, NSF edit, end.
            newViewModel.PageModels.Add(new TransactionsWizardStartPageViewModel());

            TransactionsWizardTransactionsPageViewModel tWPage = new TransactionsWizardTransactionsPageViewModel();
            newViewModel.PageModels.Add(tWPage);
            newViewModel.PageModels.Add(new TransactionsWizardSelectAccountPaymentPageViewModel());
            newViewModel.PageModels.Add(new TransactionsWizardEditReversalPageViewModel());
            newViewModel.PageModels.Add(new TransactionsWizardSelectNSFPayMethodsPageViewModel());
            newViewModel.PageModels.Add(new TransactionsWizardEditNSFPageViewModel());
            newViewModel.PageModels.Add(new TransactionsWizardEndPageViewModel());

            // With a preset type the wizard moves on to tWPage at once; with None it opens on the
            // start page.
            if (TransactionsWizardType != TransactionsType.None)
                newViewModel.MoveNext(tWPage);

            TransactionsWizardForm newForm = new TransactionsWizardForm();
            newForm.FormClosed += Form_Closed;
            newForm.ViewModel = newViewModel;
            return newForm;
        }

        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            TransactionsWizardForm tForm = sender as TransactionsWizardForm;
            if (tForm == null)
                throw new ArgumentException("Type mismatch", "sender");

            try
            {
                tForm.FormClosed -= Form_Closed;
                // Only a user close disposes here; other close reasons leave the form and view
                // model to other code.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // The view model is read before the form is disposed so it can still be
                    // disposed afterwards.
                    var tViewModel = tForm.ViewModel;

                    tForm.Dispose();

                    if (tViewModel != null)
                        tViewModel.Dispose();
                }
            }
            catch
            {
            }
        }

        private readonly TransactionsType TransactionsWizardType;
        private TransactionsWizardController(TransactionsType TransactionsWizardType)
        {
            this.TransactionsWizardType = TransactionsWizardType;
        }

        /// <summary>
        /// Enum name of the wizard type, e.g. "None" when opened through the one-argument Show.
        /// </summary>
        public string CustomName { get { return TransactionsWizardType.ToString(); } }

        public TransactionsWizardForm CreateInstance()
        {
            return Create(TransactionsWizardType);
        }       
    }
}
