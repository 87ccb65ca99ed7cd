/*
 * The reports page adds nothing to the base setup page's behaviour.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup
{
	public class ApplicationSetupReportsViewModel : ApplicationSetupPageViewModelBase
	{
		public ApplicationSetupReportsViewModel(ApplicationSetupViewModel applicationSetupViewModel) : base(applicationSetupViewModel) { }
	}
}
