/*
 * Adds nothing to the base view model; construction only runs the base constructor.
 */
namespace NORDABEX.UMS.Client.ViewModels.Transactions.ReviewTransactions
{
    public class ReviewTransViewModel : ViewModelBase
    {
        public ReviewTransViewModel()
            : base()
        {

        }
    }
}
