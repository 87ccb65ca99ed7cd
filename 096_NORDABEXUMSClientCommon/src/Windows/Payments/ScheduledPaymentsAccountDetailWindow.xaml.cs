/*
 * Code-behind for a NordabexWindow that shows scheduled payment details for an account;
 * construction only loads its XAML layout, and any other behaviour comes from the NordabexWindow
 * base class.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Payments
{
    /// <summary>
    /// Interaction logic for ScheduledPaymentsAccountDetailWindow.xaml
    /// </summary>
    public partial class ScheduledPaymentsAccountDetailWindow : NordabexWindow
    {
        // ****************************************************
        // * Constructor                                      *
        // ****************************************************

        public ScheduledPaymentsAccountDetailWindow()
        {
            InitializeComponent();
        }
    }
}
