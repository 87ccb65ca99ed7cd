/*
 * Defines the payment-import wizard window. The designer setup fixes its client size at 700 by
 * 485, and the override tells the base wizard form which page control type belongs to each page
 * view model type. Each pair lists the view model type first and the page type second.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.Forms.Wizards.ImportPayments
{
	public class ImportPaymentsWizardForm : WizardForm
	{
		public ImportPaymentsWizardForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// ImportPaymentsWizard
			//
			this.ClientSize = new System.Drawing.Size(700, 485);
			this.Name = "ImportPaymentsWizardForm";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Nine pairs are returned, and a view model type not listed has no page here. Names do not
		/// always match: the setup-draft view model maps to ImportPaymentsAutoPaymentSetupPage, and
		/// the BatchEntry view model maps to ImportPaymentsBatchEntryPage2.
		/// </summary>
		protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
		{
			return new List<KeyValuePair<Type, Type>>
			{
				new KeyValuePair<Type, Type>(typeof(ImportPaymentsStartPageViewModel), typeof(ImportPaymentsStartPage)),
				new KeyValuePair<Type, Type>(typeof(ImportPaymentsValidationPageViewModel), typeof(ImportPaymentsValidationPage)),
				new KeyValuePair<Type, Type>(typeof(ImportPaymentsBatchEntryViewModel2), typeof(ImportPaymentsBatchEntryPage2)),
				new KeyValuePair<Type, Type>(typeof(ImportPaymentsAutoPaymentLimitOptionsPageViewModel), typeof(ImportPaymentsAutoPaymentLimitOptionsPage)),
				new KeyValuePair<Type, Type>(typeof(ImportPaymentsAutoPaymentSetupDraftPageViewModel), typeof(ImportPaymentsAutoPaymentSetupPage)),
				new KeyValuePair<Type, Type>(typeof(ImportPaymentsAutoPaymentProcessDraftPageViewModel), typeof(ImportPaymentsAutoPaymentProcessDraftPage)),
				new KeyValuePair<Type, Type>(typeof(ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel), typeof(ImportPaymentsAutoPaymentPreviewCreditCardPage)), 
				new KeyValuePair<Type, Type>(typeof(ImportPaymentsAutoPaymentProcessCreditCardPageViewModel), typeof(ImportPaymentsAutoPaymentProcessCreditCardPage)),
				new KeyValuePair<Type, Type>(typeof(ImportPaymentsUpdatePageViewModel), typeof(ImportPaymentsUpdatePage))
			};
		}
	}
}
