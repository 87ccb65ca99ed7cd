/*
 * Hosts the miscellaneous transaction wizard by telling the WizardForm base which control shows
 * each page view model. RegisterPageControlTypesCore returns seven pairs, and each pairs a view
 * model type with a WizardPageWPFControl that wraps the matching WPF control. The form only sets
 * its size and title, and takes its wizard behaviour from the base.
 */
using NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Forms.Wizards;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Common.Forms.MiscellaneousTransactions
{
    public class MiscellaneousTransactionWizardForm : WizardForm
    {
        private IContainer components;

        public MiscellaneousTransactionWizardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each pair is keyed by view model type, so adding a page means adding both its view model
        /// and its wrapped control here.
        /// </summary>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            return new List<KeyValuePair<Type, Type>>
            {
                GetPair(typeof(MiscellaneousTransactionInitialLimitsViewModel), typeof(WizardPageWPFControl<MiscellaneousTransactionInitialLimitsControl>)),
                GetPair(typeof(MiscellaneousTransactionImportViewModel), typeof(WizardPageWPFControl<MiscellaneousTransactionImportControl>)),
                GetPair(typeof(MiscellaneousTransactionLimitOptionsViewModel), typeof(WizardPageWPFControl<MiscellaneousTransactionLimitOptionControl>)),
                GetPair(typeof(MiscellaneousTransactionDetailsViewModel), typeof(WizardPageWPFControl<MiscellaneousTransactionDetailsControl>)),
                GetPair(typeof(MiscellaneousTransactionReviewViewModel), typeof(WizardPageWPFControl<MiscellaneousTransactionReviewControl>)),
                GetPair(typeof(MiscellaneousTransactionReviewTransactionsViewModel), typeof(WizardPageWPFControl<MiscellaneousTransactionReviewTransactionsControl>)),
                GetPair(typeof(MiscellaneousTransactionResultViewModel), typeof(WizardPageWPFControl<MiscellaneousTransactionResultControl>))
            };
        }

        /// <summary>
        /// Only shortens the pair construction in the list above.
        /// </summary>
        private KeyValuePair<Type,Type> GetPair(Type viewModel, Type host)
        {
            return new KeyValuePair<Type, Type>(viewModel, host);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when it is set; the base form is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MiscellaneousTransactionWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Name = "MiscellaneousTransactionWizardForm";
            this.Text = "MiscellaneousTransactionWizardForm";
            this.ResumeLayout(false);

        }

    }
}
