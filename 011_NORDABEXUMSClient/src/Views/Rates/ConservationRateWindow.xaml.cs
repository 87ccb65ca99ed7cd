using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
	/// <summary>
	/// The dialog in which ConservationRateController adds, edits or clones a conservation rate; its content is the window's View.
	/// </summary>
	public partial class ConservationRateWindow : NordabexWindow
	{
		public ConservationRateWindow()
		{
			InitializeComponent();
		}
	}
}
