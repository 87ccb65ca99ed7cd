/*
 * Wizard page that hosts the import verification control: the constructor makes the control the
 * page content and its owner link, and each view model set on the page is forwarded to the control
 * once the base class has processed it.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System;
using System.Windows.Forms;


namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls
{
	public class OwnershipImportVerifyPage 
		: NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl
	{
		public OwnershipImportVerifyPage()
		{
			this.ContentControl = new OwnershipImportVerifyControl();
			this.Content = this.ContentControl;
			this.ContentControl.OwnerForm = this;
		}

		protected override void SetViewModelCore(WizardPageViewModel PageModel)
		{
			base.SetViewModelCore(PageModel);

			if (null == this.Content)
			{
				throw new InvalidOperationException("Content has not been set");
			}
			ContentControl.ViewModel = PageModel;
		}
		
		private OwnershipImportVerifyControl ContentControl;
		
	}
}
