/*
 * Configures the wizard used to create a contract. The constructor sets up a sizable, iconless
 * 550x475 window tagged "TransactionsWizard". The override gives the WizardForm base a list that
 * pairs each page view-model type with the page control type that presents it. It registers eight
 * pairs, covering the general, amounts, down payment, notes, verify, processing, finish and
 * down-payment review pages.
 */
#region Directives

using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Contracts;
using NORDABEX.UMS.Client.Common.ViewModels.Contracts;
using NORDABEX.UMS.Client.Forms.Wizards;
using System.Collections.Generic;
using System;

#endregion

namespace NORDABEX.UMS.Client.Common.Forms.Contracts
{
    public class NewContractWizardForm : WizardForm
    {
        public NewContractWizardForm()
        {
            InitializeComponent();
        }

        #region Methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NewContractWizardForm
            // 
            
            this.ClientSize = new Size(550, 475);
            this.Name = "NewContractWizardForm";
            this.ResumeLayout(false);
            
            this.Tag = "TransactionsWizard";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }

        #endregion

        /// <summary>
        /// Builds a new list on every call, with the view-model type as each key and its page
        /// control type as the value. Adding a page means adding both types here as one pair.
        /// </summary>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            var items = new List<KeyValuePair<Type, Type>>();
                items.Add(new KeyValuePair<Type, Type>(typeof(NewContractWizardGeneralPageViewModel), typeof(NewContractWizardGeneralPage)));
                items.Add(new KeyValuePair<Type, Type>(typeof(NewContractWizardAmountsPageViewModel), typeof(NewContractWizardAmountsPage)));
                items.Add(new KeyValuePair<Type, Type>(typeof(NewContractWizardDownPaymentPageViewModel), typeof(NewContractWizardDownPaymentPage)));
                items.Add(new KeyValuePair<Type, Type>(typeof(NewContractWizardNotesPageViewModel), typeof(NewContractWizardNotesPage)));
                items.Add(new KeyValuePair<Type, Type>(typeof(NewContractWizardVerifyPageViewModel), typeof(NewContractWizardVerifyPage)));
                items.Add(new KeyValuePair<Type, Type>(typeof(NewContractWizardProcessingPageViewModel), typeof(NewContractWizardProcessingPage)));
                items.Add(new KeyValuePair<Type, Type>(typeof(NewContractWizardFinishPageViewModel), typeof(NewContractWizardFinishPage)));
                // The review-down-payment pair comes after the finish page, and the list keeps
                // this insertion order.
                items.Add(new KeyValuePair<Type, Type>(typeof(NewContractWizardReviewDownPaymentPageViewModel), typeof(NewContractWizardReviewDownPaymentPage)));
            
            return items;
        }
    }
}
