using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions
{
    /// <summary>
    /// The miscellaneous transaction wizard's last page: the outcome, with the error report when transactions failed (MiscellaneousTransactionResultViewModel).
    /// </summary>
    public partial class MiscellaneousTransactionResultControl : NordabexUserControl
    {
        public MiscellaneousTransactionResultControl()
        {
            InitializeComponent();
        }
    }
}
