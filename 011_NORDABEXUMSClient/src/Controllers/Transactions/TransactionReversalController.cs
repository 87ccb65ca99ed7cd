/*
 * Opens the transaction reversal wizard inside the MDI shell. Show passes a new controller to
 * ShowFormEx, which obtains the form through CreateInstance and Create. Create pairs a new wizard
 * form with a fresh view model and subscribes Form_Closed. If construction throws, it shows an
 * error box and returns null. On close, the handler unsubscribes and, only when the user closed
 * the form, disposes the form and then its view model.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Forms.Transactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;

namespace NORDABEX.UMS.Client.Controllers.Transactions
{
	public class TransactionReversalController : IFormInstanceController<TransactionReversalWizardForm>
	{
		public static void Show(UMSActivity FormActivityID)
		{
			ICUSIMDI nordabexMDI = AccessManager.CUSIMDI;
			// Without an MDI shell, nothing is shown.
			if (nordabexMDI == null) return;

		    nordabexMDI.ShowFormEx(new TransactionReversalController(), FormActivityID);
		}

        public string CustomName => null;

        private static TransactionReversalWizardForm Create()
		{
			try
			{
				var viewModel = new TransactionReversalWizard();

				var paymentReversalForm = new TransactionReversalWizardForm();
				paymentReversalForm.FormClosed += Form_Closed;
				paymentReversalForm.ViewModel = viewModel;

				return paymentReversalForm;
			}
			catch (FacadeException facadeEx)
			{
				MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(facadeEx), ResourceHolder.GetString("TransactionReversal_Title"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.NotSpecified), ResourceHolder.GetString("TransactionReversal_Title"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			// Null is reached only after an exception has been reported to the user.
			return null;
		}

		private static void Form_Closed(object sender, FormClosedEventArgs e)
		{
			var paymentReversalForm = sender as TransactionReversalWizardForm;
			if (paymentReversalForm == null)
			{
				throw new ArgumentException("Type mismatch", nameof(sender));
			}

			try
			{
				// Unsubscribing first keeps this static handler from running again for the same
				// form.
				paymentReversalForm.FormClosed -= Form_Closed;

				if (e.CloseReason == CloseReason.UserClosing)
				{
					// The view model is read before the form is disposed, so it can still be
					// disposed afterwards.
					WizardFormViewModel viewModel = paymentReversalForm.ViewModel;
					
					paymentReversalForm.Dispose();

					viewModel?.Dispose();
				}
			}
			catch
			{
				// ignore
			}
		}

		#region Implementation of IFormInstanceController<TransactionReversalWizardForm>

		public TransactionReversalWizardForm CreateInstance()
		{
			return Create();
		}

		#endregion
	}
}
