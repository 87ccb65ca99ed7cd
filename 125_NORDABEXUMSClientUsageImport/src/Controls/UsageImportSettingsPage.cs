using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
	/// <summary>
	/// Wizard page that hosts the settings view and passes the page's view model on to it once the
	/// wizard assigns one.
	/// </summary>
	public class UsageImportSettingsPage : NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl
	{
		public UsageImportSettingsPage()
			: base()
		{
			UsageImportSettingsControl control = new UsageImportSettingsControl
			{
				OwnerForm = this
			};
			Content = control;
		}

		protected override void SetViewModelCore(WizardPageViewModel pageModel)
		{
			// The base call runs first so that ViewModel holds the new page model before it is
			// handed to the view.
			base.SetViewModelCore(pageModel);

			// Set the viewmodel in the control
			if (Content is UsageImportSettingsControl)
			{
				(Content as UsageImportSettingsControl).ViewModel = ViewModel;
			}
		}

	}
}
