/*
 * Code-behind for the bill-group-owner editor, a NordabexWindow whose only added work is building
 * its XAML-defined content.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Customer
{
	/// <summary>
	/// Interaction logic for EditBillGroupOwnerWindow.xaml
	/// </summary>
	public partial class EditBillGroupOwnerWindow : NordabexWindow
	{
		public EditBillGroupOwnerWindow()
		{
			this.InitializeComponent();
        }
	}
}
