/*
 * A user control whose code-behind only loads its markup in the constructor, with no state or
 * handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
	/// <summary>
	/// Interaction logic for EditServiceFeeControl.xaml
	/// </summary>
	public partial class EditServiceFeeControl : UserControl
	{
		public EditServiceFeeControl()
		{
 InitializeComponent();
		}
		
	}
}
