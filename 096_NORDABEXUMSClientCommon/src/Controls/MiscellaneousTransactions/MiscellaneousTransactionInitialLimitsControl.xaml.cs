using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions
{
    /// <summary>
    /// The miscellaneous transaction wizard's first page: whether credits, charges or both, and which activity (MiscellaneousTransactionInitialLimitsViewModel).
    /// </summary>
    public partial class MiscellaneousTransactionInitialLimitsControl : NordabexUserControl
    {
        public MiscellaneousTransactionInitialLimitsControl()
        {
            InitializeComponent();
        }
    }
}
