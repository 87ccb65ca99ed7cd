/*
 * Code-behind for the review-transactions page of the refund-process wizard. It only builds its
 * XAML-declared content.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.RefundProcess
{
    /// <summary>
    /// Interaction logic for RefundProcessReviewTransactionsPageControl.xaml
    /// </summary>

    public partial class RefundProcessReviewTransactionsPageControl : NordabexUserControl
    {
        public RefundProcessReviewTransactionsPageControl()
        {
            InitializeComponent();
        }
    }
}
