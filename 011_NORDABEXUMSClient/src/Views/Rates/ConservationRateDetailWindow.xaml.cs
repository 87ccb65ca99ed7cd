using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
	/// <summary>
	/// The dialog in which ConservationRateDetailController edits one conservation rate detail; its content is the window's View.
	/// </summary>
	public partial class ConservationRateDetailWindow : NordabexWindow
	{
		public ConservationRateDetailWindow()
		{
			InitializeComponent();
		}
	}
}
