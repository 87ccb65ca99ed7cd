using System.Windows;
using System.Windows.Controls;

using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Delinquency
{
	/// <summary>
	/// View for adding/editing of a penalty interest tax shutoff code calculation setting
	/// </summary>
	public partial class EditPenaltyInterestShutoffCodeCalculationView : NordabexUserControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public EditPenaltyInterestShutoffCodeCalculationView()
		{
			// Creates the controls declared in the XAML; no other setup happens
			// here.
			InitializeComponent();
		}
	}
}
