/*
 * Runs a background process for the errors/end page by tying the base process controller to that
 * page's view model. StartProcess fires ProcessCommand. The process ID comes from the view model's
 * OnProcessStart. Both progress updates and the final status are written to ViewModel.Status.
 */
using System;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Common.OwnersToLocationContactsCommon;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
namespace NORDABEX.UMS.Client.OwnersToLocationContacts.Controllers
{
	internal class ProcessController : UmsProcessController<OwnersToLocationContactsErrorsEndViewModel, IOwnerstoLocationContacts>
    {
		public ProcessController(OwnersToLocationContactsErrorsEndViewModel viewModel)
		{
			this.ViewModel = viewModel;
		}

		public override bool Initialize()
		{
			return true;
		}

		public void StartProcess()
		{
            this.ProcessCommand.Execute();
		}

		protected override void OnProcessCompleted(ProcessStatus status)
		{
			this.ViewModel.Status = status;
		}

		protected override Guid OnProcessStart()
		{
			return this.ViewModel.OnProcessStart();
		}

		protected override void OnProgressChanged(ProcessStatus result)
		{
			// The base handler runs before the page status is overwritten.
			base.OnProgressChanged(result);
			this.ViewModel.Status = result;
		}
	}
}
