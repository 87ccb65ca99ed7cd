/*
 * Code-behind for a NordabexWindow used to transfer a balance during a refund; it only loads the
 * XAML layout.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.RefundProcess
{
    /// <summary>
    /// Interaction logic for RefundProcessTransferBalanceWindow.xaml
    /// </summary>
    public partial class RefundProcessTransferBalanceWindow : NordabexWindow
    {
        public RefundProcessTransferBalanceWindow()
        {
            InitializeComponent();
        }
    }
}
