/*
 * Code-behind for a payout details window whose content comes from its XAML markup; the
 * constructor adds nothing else.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Windows
{
    /// <summary>
    ///  Interaction logic for PayoutDetailsWindow.xaml
    /// </summary>
    public partial class PayoutDetailsWindow : NordabexWindow
    {
        #region Constructors and Destructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public PayoutDetailsWindow()
        {
            // Loads the markup into this window; any code that uses its named elements must run
            // after this call.
            this.InitializeComponent();
        }

        #endregion
    }
}
