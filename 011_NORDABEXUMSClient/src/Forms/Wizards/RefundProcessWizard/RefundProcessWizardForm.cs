/*
 * Defines the refund process wizard window and its designer layout. It also holds the table that
 * tells the WizardForm base which page control to create for each page view model type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess;

namespace NORDABEX.UMS.Client.Forms.Wizards.RefundProcessWizard
{
    public class RefundProcessWizardForm : WizardForm
    {
        public RefundProcessWizardForm()
        {
            this.InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// The designer sets a 730 by 489 client area and the "Refund Process" caption, with layout
        /// suspended while these are applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(730, 489);
            this.Name = "RefundProcessWizardForm";
            this.Text = "Refund Process";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Each pair maps a page view model type (key) to the page control type that displays it
        /// (value). All five view model types that RefundProcessWizardController.Create adds are
        /// covered, so each of them has a page to show.
        /// </summary>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            return new List<KeyValuePair<Type, Type>>()
            {
                new KeyValuePair<Type, Type>(typeof(RefundProcessLimitOptionsPageViewModel), typeof(RefundProcessLimitOptionsPage)),
                new KeyValuePair<Type, Type>(typeof(RefundProcessRefundOptionsPageViewModel), typeof(RefundProcessRefundOptionsPage)),
                new KeyValuePair<Type, Type>(typeof(RefundProcessRefundWarningsPageViewModel), typeof(RefundProcessRefundWarningsPage)),
                new KeyValuePair<Type, Type>(typeof(RefundProcessReviewTransactionsPageViewModel), typeof(RefundProcessReviewTransactionsPage)),
                new KeyValuePair<Type, Type>(typeof(RefundProcessConclusionPageViewModel), typeof(RefundProcessConclusionPage))
            };
        }
    }
}
