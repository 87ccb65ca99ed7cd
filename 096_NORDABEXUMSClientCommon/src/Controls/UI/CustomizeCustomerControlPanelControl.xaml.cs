/*
 * Code-behind for a user control that loads its markup in the constructor and exposes one
 * DataTemplate dependency property, UserItemTemplate, so a template can be supplied through
 * markup, styles or bindings.
 */
namespace NORDABEX.UMS.Client.Common.Controls.UI
{
    using System.Windows;
    using System.Windows.Controls;
	using NORDABEX.UMS.Client.Presentation;

	/// <summary>
	/// Interaction logic for CustomizeCustomerControlPanelControl.xaml
	/// </summary>
	public partial class CustomizeCustomerControlPanelControl : NordabexUserControl
	{
		/// <summary>
		/// Registered without metadata, so the default is null and a change runs no callback; the
		/// wrapper property below only gets and sets this value.
		/// </summary>
		public static readonly DependencyProperty UserItemTemplateProperty = DependencyProperty.Register(
            "UserItemTemplate", typeof(DataTemplate), typeof(CustomizeCustomerControlPanelControl));

        public CustomizeCustomerControlPanelControl()
        {
            InitializeComponent();
        }

        public System.Windows.DataTemplate UserItemTemplate
        {
            get
            {
                return (DataTemplate)GetValue(CustomizeCustomerControlPanelControl.UserItemTemplateProperty);
            }
            set
            {
                SetValue(CustomizeCustomerControlPanelControl.UserItemTemplateProperty, value);
            }
        }
    }
}
