using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.PhoneTypes
{
	/// <summary>
	/// Interaction logic for PhoneTypeView.xaml
	/// </summary>
	public partial class PhoneTypeView : NordabexUserControl
	{
		/// <summary>
		/// Builds the phone type form from the XAML.
		/// </summary>
		public PhoneTypeView()
		{
			InitializeComponent();
		}
	}

}
