/*
 * Code-behind for a payment details window built entirely from its XAML markup.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Views
{
    /// <summary>
    ///  Interaction logic for PaymentDetails.xaml
    /// </summary>
    public partial class PaymentDetails : NordabexWindow
    {
        public PaymentDetails()
        {
            // Loads the window's markup and its named elements.
            this.InitializeComponent();
        }
    }
}
