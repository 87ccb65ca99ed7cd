/*
 * Code-behind for a NordabexWindow showing batch payment details; construction loads the XAML
 * layout and nothing else happens in this class.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Payments
{
    public partial class BatchPaymentDetailsWindow : NordabexWindow
    {
        // ****************************************************
        // * Constructor                                      *
        // ****************************************************

        public BatchPaymentDetailsWindow()
        {
            InitializeComponent();
        }
    }
}
