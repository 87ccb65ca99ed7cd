/*
 * Builds the payment-import update wizard page: the designer setup fixes its name and size, then
 * the update WPF control is embedded with the page as its owner.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls.Wizards.ImportPayments;

namespace NORDABEX.UMS.Client.Forms.Wizards.ImportPayments
{
	public class ImportPaymentsUpdatePage : WizardPageWPFControl
	{
		public ImportPaymentsUpdatePage()
		{
			InitializeComponent();

			var Content = new ImportPaymentsUpdatePageControl();
			Content.OwnerForm = this;
			this.Content = Content;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// ImportPaymentsUpdatePage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "ImportPaymentsUpdatePage";
			this.Size = new System.Drawing.Size(651, 390);
			this.ResumeLayout(false);
		}
	}
}
