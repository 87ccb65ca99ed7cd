/*
 * View for changing rates based on usage; its code-behind only builds the XAML controls with no
 * extra logic.
 */
using System.Windows;

using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Rates
{
	/// <summary>
	/// Interaction logic for UsageBasedRateChangerView.xaml
	/// </summary>
	public partial class UsageBasedRateChangerView : NordabexUserControl
	{
		public UsageBasedRateChangerView()
		{
			InitializeComponent();
		}
	}
}
