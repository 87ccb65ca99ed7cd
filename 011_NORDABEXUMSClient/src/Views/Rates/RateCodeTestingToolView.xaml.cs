/*
 * Rate code testing tool view that, besides building its XAML, focuses the first meter usage box
 * on load.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using NORDABEX.UMS.Client.Presentation;


namespace NORDABEX.UMS.Client.Views.Rates
{
	/// <summary>
	/// Interaction logic for RateCodeTestingToolView.xaml
	/// </summary>
	public partial class RateCodeTestingToolView : NordabexUserControl
	{
		public RateCodeTestingToolView()
		{
			InitializeComponent();
		}


		private void UsageBox_Loaded(Object sender, RoutedEventArgs e)
		{
			// The container at index 0 belongs to the first usage item, making it the element to
			// focus.
			var usageBox = MeterUsageItemsControl.ItemContainerGenerator.ContainerFromIndex(0) as TextBox;
			FocusManager.SetFocusedElement(MeterUsageItemsControl, usageBox);
		}
	}
}
