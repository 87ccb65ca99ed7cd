/*
 * Code-behind for a user control derived from NordabexUserControl; construction does nothing
 * beyond loading the layout declared in its XAML.
 */
#region USING
using NORDABEX.UMS.Client.Presentation;
#endregion USING
namespace NORDABEX.UMS.Client.Common.Views.Customer
{
	/// <summary>
	/// DisallowedPaymentMethodsView
	/// </summary>
	public partial class DisallowedPaymentMethodsView : NordabexUserControl
	{
		#region CLASS CONSTRUCTORS
		/// <summary>
		/// DisallowedPaymentMethodsView
		/// </summary>
		public DisallowedPaymentMethodsView()
		{
			// Creates the control's elements from its XAML markup.
			InitializeComponent();
		}
		#endregion CLASS CONSTRUCTORS
	}
}
