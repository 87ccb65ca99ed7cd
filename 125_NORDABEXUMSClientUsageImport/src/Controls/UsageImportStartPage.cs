/*
 * Wraps a UsageImportStartControl in a wizard page; unlike the review and settings pages, it does
 * not override SetViewModelCore to hand the control a view model.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.UsageImport;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
	public class UsageImportStartPage : NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl
	{
		public UsageImportStartPage()
			: base()
		{
			UsageImportStartControl control = new UsageImportStartControl
			{
				OwnerForm = this
			};
			Content = control;
		}
	}
}
