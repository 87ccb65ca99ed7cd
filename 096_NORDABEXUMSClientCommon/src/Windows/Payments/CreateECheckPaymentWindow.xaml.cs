/*
 * Code-behind for a NordabexWindow that creates an eCheck payment, loading only its XAML layout.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.Windows.Payments
{
    public partial class CreateECheckPaymentWindow : NordabexWindow
    {
        public CreateECheckPaymentWindow()
        {
            InitializeComponent();
        }
    }
}
