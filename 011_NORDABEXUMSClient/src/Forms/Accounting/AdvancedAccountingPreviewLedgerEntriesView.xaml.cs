using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms.Accounting
{
    /// <summary>
    /// The ledger entries that one transaction would post and its close button, bound to AdvancedAccountingPreviewLedgerEntriesController.
    /// </summary>
    public partial class AdvancedAccountingPreviewLedgerEntriesView : NordabexUserControl
    {
        public AdvancedAccountingPreviewLedgerEntriesView()
        {
            InitializeComponent();
        }
    }
}
