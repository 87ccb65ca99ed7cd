using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
	/// <summary>
	/// The dialog in which RateCodeTestingToolController takes the test usages for a rate code; its content, RateCodeTestingToolView, is the window's View.
	/// </summary>
	public partial class RateCodeTestingToolWindow : NordabexWindow
	{
		public RateCodeTestingToolWindow()
		{
			InitializeComponent();
		}
	}
}
