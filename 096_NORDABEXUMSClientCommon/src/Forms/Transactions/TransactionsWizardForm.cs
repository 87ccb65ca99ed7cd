/*
 * Hosts the transactions wizard by mapping each page view model type to its page control type for
 * the WizardForm base. It also supplies a custom form name taken from the selected wizard type.
 * The seven pages cover the start, the transaction list, account payment selection, reversal
 * editing, NSF pay method selection, NSF editing and the end. CustomName reads the ViewModel
 * property and returns null until that holds a TransactionsWizardFormViewModel.
 */
using NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages;
using NORDABEX.UMS.Client.Controls.Common;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.Common.Forms.Transactions
{
    /// <summary>
    /// Wizard form showing a composite UI wizard that takes steps to complete a procedure.
    /// </summary>
    public class TransactionsWizardForm : WizardForm, ICustomNameForm
    {
        /// <summary>
        /// TransactionsWizardForm constructor
        /// </summary>
        public TransactionsWizardForm()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer method to initialize the components of this
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TransactionsWizardForm
            // 
            this.ClientSize = new System.Drawing.Size(710, 630);
            this.Name = "TransactionsWizardForm";
            this.ResumeLayout(false);
            this.Tag = "TransactionsWizard";

        }

        #endregion

        /// <summary>
        /// Each view model type is paired with its page control directly, and adding a wizard page
        /// means adding its pair here.
        /// </summary>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            List<KeyValuePair<Type, Type>> transactionsWizardMap = new List<KeyValuePair<Type, Type>>()
            {
                new KeyValuePair<Type, Type>(typeof(TransactionsWizardStartPageViewModel), typeof(TransactionsWizardStartPage)),
                new KeyValuePair<Type, Type>(typeof(TransactionsWizardTransactionsPageViewModel), typeof(TransactionsWizardTransactionsPage)),
                new KeyValuePair<Type, Type>(typeof(TransactionsWizardSelectAccountPaymentPageViewModel), typeof(TransactionsWizardSelectAccountPaymentPage)),
                new KeyValuePair<Type, Type>(typeof(TransactionsWizardEditReversalPageViewModel), typeof(TransactionsWizardEditReversalPage)),
                new KeyValuePair<Type, Type>(typeof(TransactionsWizardSelectNSFPayMethodsPageViewModel), typeof(TransactionsWizardSelectNSFPayMethodsPage)),
                new KeyValuePair<Type, Type>(typeof(TransactionsWizardEditNSFPageViewModel), typeof(TransactionsWizardEditNSFPage)),
                new KeyValuePair<Type, Type>(typeof(TransactionsWizardEndPageViewModel), typeof(TransactionsWizardEndPage))
            };

            return transactionsWizardMap;
        }

        #region ICustomNameForm

        /// <summary>
        /// Returns the string form of the selected wizard type as the custom name for this form.
        /// </summary>
        public string CustomName
        {
            get 
            {
                // The as-cast gives null both when ViewModel is unset and when it is another type,
                // and both cases make the name null.
                var viewModel = ViewModel as ViewModels.Transactions.TransactionsWizardFormViewModel;
                return viewModel == null ? null : viewModel.SelectedTransactionsWizardType.ToString();
            }
        }

        #endregion ICustomNameForm
    }
}
