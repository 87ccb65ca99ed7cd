/*
 * Code-behind for the recurring-item editor window, a NordabexWindow whose constructor does
 * nothing but build the XAML-defined content.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Company
{
  /// <summary>
  /// Interaction logic for EditRecurringItemWindow.xaml
  /// </summary>
  public partial class EditRecurringItemWindow : NordabexWindow
	{
		public EditRecurringItemWindow()
		{
            this.InitializeComponent();
		}
	}
}
