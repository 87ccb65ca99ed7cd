/*
 * Hosts the payment-import start WPF control in a wizard page and exposes the page's view model
 * typed for that step, so the lookup handler can ask it to look up a batch.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls.Wizards.ImportPayments;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using System;

namespace NORDABEX.UMS.Client.Forms.Wizards.ImportPayments
{
	public class ImportPaymentsStartPage : WizardPageWPFControl
	{
		/// <summary>
		/// Shadows the base property with a cast; it is null when no view model is set or when it
		/// has another type.
		/// </summary>
		public new ImportPaymentsStartPageViewModel ViewModel
		{
			get { return base.ViewModel as ImportPaymentsStartPageViewModel; }
		}
		public ImportPaymentsStartPage()
		{
			var Content = new ImportPaymentsStartPageControl();
			this.Content = Content;
			Content.OwnerForm = this;
		}

		private void btnLookUp_Click(object sender, EventArgs e)
		{
			// Does nothing while the typed ViewModel is null.
			if (ViewModel != null)
			{
				ViewModel.LookupBatch();
			}
		}
	}
}
