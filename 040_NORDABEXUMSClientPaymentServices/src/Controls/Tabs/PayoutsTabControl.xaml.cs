/*
 * Code-behind for the payouts tab, a NordabexUserControl whose constructor only builds the control
 * from its XAML through InitializeComponent.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Windows;
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.Core.Abstractions;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Controls.Tabs
{
    /// <summary>
    /// Interaction logic for PayoutsTabControl.xaml
    /// </summary>
    public partial class PayoutsTabControl : NordabexUserControl
    {
        public PayoutsTabControl()
        {
            InitializeComponent();
        }
    }
}
