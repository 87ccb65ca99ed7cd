/*
 * Defines the transaction reversal wizard window, a 784 by 561 form that gives the WizardForm base
 * a table of which host control shows each page's view model. Each of the six pages is a WPF
 * control wrapped in WizardPageWPFControl and paired with its view model type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionReversalWizard.Pages;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using ControlsPageHost = NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl<NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionReversalWizard.Pages.TransactionReversalInitialLimitsControl>;


namespace NORDABEX.UMS.Client.Common.Forms.Transactions
{
    public class TransactionReversalWizardForm : WizardForm
    {
        private System.ComponentModel.IContainer components = null;

        public TransactionReversalWizardForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns six pairs of view model and host. Each view model's control has the same base
        /// name; for example, TransactionReversalReviewViewModel goes with
        /// TransactionReversalReviewControl. A new page needs an entry here.
        /// </summary>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            return new List
                <KeyValuePair<Type, Type>>
                    {
                        GetPair(typeof (TransactionReversalInitialLimitsViewModel), typeof (WizardPageWPFControl<TransactionReversalInitialLimitsControl>)),
                        GetPair(typeof (TransactionReversalLimitOptionViewModel), typeof (WizardPageWPFControl<TransactionReversalLimitOptionControl>)),
                        GetPair(typeof (TransactionReversalReviewViewModel), typeof (WizardPageWPFControl<TransactionReversalReviewControl>)),
                        GetPair(typeof (TransactionReversalDetailsViewModel), typeof (WizardPageWPFControl<TransactionReversalDetailsControl>)),
                        GetPair(typeof (TransactionReversalReviewTransactionsViewModel), typeof (WizardPageWPFControl<TransactionReversalReviewTransactionsControl>)),
                        GetPair(typeof (TransactionReversalResultViewModel), typeof (WizardPageWPFControl<TransactionReversalResultControl>)),
                        
                    };
        }

        /// <summary>
        /// Wraps the two types in a pair without checking them.
        /// </summary>
        private KeyValuePair<Type, Type> GetPair(Type viewModel, Type host)
        {
            return new KeyValuePair<Type, Type>(viewModel, host);
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true and the container exists. The
            // base call runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TransactionReversal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Name = "TransactionReversalWizardForm";
            this.Text = "TransactionReversalWizardForm";
            this.ResumeLayout(false);

        }

        #endregion


    }
}
