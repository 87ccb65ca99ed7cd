/*
 * Wizard page that creates the import start control, makes it the page content and sets itself as
 * the control's owner; it adds no view model handling of its own.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System.Windows.Forms;


namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls
{
	public class OwnershipImportStartPage
		: NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl
	{
		public OwnershipImportStartPage()
		{
			this.ContentControl = new OwnershipImportStartControl();
			this.Content = this.ContentControl;
			this.ContentControl.OwnerForm = this;
		}

		
		private OwnershipImportStartControl ContentControl;
		
	}
}
