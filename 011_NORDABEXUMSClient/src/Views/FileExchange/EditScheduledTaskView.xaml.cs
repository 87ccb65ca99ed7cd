using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.FileExchange
{
	/// <summary>
	/// Interaction logic for EditScheduledTaskView.xaml
	/// </summary>
	public partial class EditScheduledTaskView : NordabexUserControl
	{
		/// <summary>
		/// Builds the view from its XAML; all behavior lives elsewhere.
		/// </summary>
		public EditScheduledTaskView()
		{
			InitializeComponent();
		}
	}
}
