using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.ImportPayments
{
    /// <summary>
    /// The import payments wizard's last (update) step: the page's description and its report
    /// button; the hosting ImportPaymentsUpdatePage hands it the ImportPaymentsUpdatePageViewModel
    /// as its data context.
    /// </summary>
    public partial class ImportPaymentsUpdatePageControl : NordabexUserControl
    {
        public ImportPaymentsUpdatePageControl()
        {
            this.InitializeComponent();
        }
    }
}
