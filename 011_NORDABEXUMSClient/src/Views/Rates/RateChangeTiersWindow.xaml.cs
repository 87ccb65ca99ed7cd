using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
	/// <summary>
	/// The dialog in which RateChangeUsageController applies a percent change to a rate's usage tiers; its content is the window's View.
	/// </summary>
	public partial class RateChangeTiersWindow : NordabexWindow
	{
		public RateChangeTiersWindow()
		{
			InitializeComponent();
		}
	}
}
