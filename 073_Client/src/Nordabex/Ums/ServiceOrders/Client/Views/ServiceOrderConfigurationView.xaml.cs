/*
 * Code-behind for a configuration view and a NordabexWindow-derived window, both partial classes
 * whose constructors only load their XAML markup through InitializeComponent.
 */
using System.Windows;
using NORDABEX.UMS.Client.Presentation;
using Nordabex.Ums.ServiceOrders.Client.ViewModels;

namespace Nordabex.Ums.ServiceOrders.Client.Views
{
    /// <summary>
    /// Interaction logic for ServiceOrderConfigurationView.xaml
    /// </summary>
    public partial class ServiceOrderConfigurationView
    {
        public ServiceOrderConfigurationView()
        {
            InitializeComponent();
        }
    }

    public partial class ServiceOrderConfigurationWindow : NordabexWindow
    {
        public ServiceOrderConfigurationWindow()
        {
            InitializeComponent();
        }
    }
}
