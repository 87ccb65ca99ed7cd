/*
 * Hosts a customer location lookup view and exposes three bindable dependency properties: the view
 * model it works against, and visibility switches for its search and clear buttons. The values
 * live only in the WPF property system here, with no callbacks, so whatever the XAML binds to them
 * decides their effect.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Common
{
	/// <summary>
	/// Interaction logic for CustomerLocationLookupControl.xaml
	/// </summary>
	public partial class CustomerLocationLookupControl : UserControl
	{

		#region Constructors

		public CustomerLocationLookupControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Dependency Properties

		/// <summary>
		/// Registered with a null default and no change callback, so assigning a view model runs no
		/// code in this class and reaches the view only through bindings.
		/// </summary>
		public static DependencyProperty CustomerLocationLookupViewModelProperty = DependencyProperty.Register("CustomerLocationLookupViewModel", typeof(CustomerLocationLookupViewModel), typeof(CustomerLocationLookupControl), new FrameworkPropertyMetadata(null));

		public CustomerLocationLookupViewModel CustomerLocationLookupViewModel
		{
			get { return (CustomerLocationLookupViewModel)GetValue(CustomerLocationLookupViewModelProperty); }
			set { SetValue(CustomerLocationLookupViewModelProperty, value); }
		}


		/// <summary>
		/// Defaults to Visible, so both buttons show unless a host sets Collapsed or Hidden.
		/// </summary>
		public static readonly DependencyProperty SearchButtonVisibilityProperty =
			DependencyProperty.Register("SearchButtonVisibility", typeof(Visibility), typeof(CustomerLocationLookupControl), new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets if the search button should be visible or not.
		/// </summary>
		public Visibility SearchButtonVisibility
		{
			get { return (Visibility)GetValue(SearchButtonVisibilityProperty); }
			set { SetValue(SearchButtonVisibilityProperty, value); }
		}


		public static readonly DependencyProperty ClearButtonVisibilityProperty =
			DependencyProperty.Register("ClearButtonVisibility", typeof(Visibility), typeof(CustomerLocationLookupControl), new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets if the clear button should be visible or not.
		/// </summary>
		public Visibility ClearButtonVisibility
		{
			get { return (Visibility)GetValue(ClearButtonVisibilityProperty); }
			set { SetValue(ClearButtonVisibilityProperty, value); }
		}
		#endregion

	}
}
