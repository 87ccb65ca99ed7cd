using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Payments
{
    /// <summary>
    /// The recurring credit cards that expire in the chosen month, with the messaging and delete actions of ExpiringRecurringCreditCardsController.
    /// </summary>
    public partial class ExpiringRecurringCreditCardsView : NordabexUserControl
    {
        public ExpiringRecurringCreditCardsView()
        {
            InitializeComponent();
        }
    }
}
