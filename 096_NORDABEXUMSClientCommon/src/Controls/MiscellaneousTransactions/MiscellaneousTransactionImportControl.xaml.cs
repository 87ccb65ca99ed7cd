using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions
{
    /// <summary>
    /// The miscellaneous transaction wizard's import page: the CSV file to read (MiscellaneousTransactionImportViewModel).
    /// </summary>
    public partial class MiscellaneousTransactionImportControl : NordabexUserControl
    {
        public MiscellaneousTransactionImportControl()
        {
            InitializeComponent();
        }
    }
}
