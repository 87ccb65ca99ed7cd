using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
	/// <summary>
	/// Shows the results of a rate code test; RateCodeTestingToolController sets itself as the DataContext, and the content, RateCodeTestingToolResultView, reads ViewModel.Results from it.
	/// </summary>
	public partial class RateCodeTestingToolResultWindow : NordabexWindow
	{
		public RateCodeTestingToolResultWindow()
		{
			InitializeComponent();
		}
	}
}
