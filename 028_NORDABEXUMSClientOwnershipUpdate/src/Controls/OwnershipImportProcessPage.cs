/*
 * Wizard page that hosts the import process control: the constructor makes the control the page
 * content, and each view model set on the page goes to that control after the base class has
 * handled it.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System;
using System.Windows.Forms;


namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls
{
	public class OwnershipImportProcessPage 
		: NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl
	{
		public OwnershipImportProcessPage()
		{
			this.ContentControl = new OwnershipImportProcessControl();
			this.Content = this.ContentControl;
			// Gives the hosted control a reference back to this page.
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
		
		private OwnershipImportProcessControl ContentControl;
		
	}
}
