using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
	/// <summary>
	/// The dialog in which RateAdvancedTierOptionsController edits a rate's tier multiplier and proration options; its content, RateAdvancedTierOptionsView, is the window's View.
	/// </summary>
	public partial class RateAdvancedTierOptionsWindow : NordabexWindow
	{
		public RateAdvancedTierOptionsWindow()
		{
			InitializeComponent();
		}
	}
}
