/*
 * Code-behind for a payout details user control; its only job is to build the layout declared in
 * its XAML markup.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Views
{
    /// <summary>
    /// Interaction logic for PayoutDetailsView.xaml
    /// </summary>
    public partial class PayoutDetailsView : NordabexUserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public PayoutDetailsView()
        {
            // Creates the elements declared in the markup; without this call the control would
            // show nothing.
            this.InitializeComponent();
        }

        #endregion
    }
}
