/*
 * Read-only wrapper around a payment distribution that exposes its name and its PayDistribution
 * ID, and uses the name as its string form.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;



namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class PaymentDistributionViewModel : ViewModelBase<PaymentDistribution>
    {
        public string PayDistribution
        {
            get { return Model.PayDistribution; }
        }

        public PayDistribution PayDistributionID
        {
            get { return Model.PayDistributionID; }
        }

        public PaymentDistributionViewModel(PaymentDistribution PaymentDistribution)
            : base(PaymentDistribution)
        { }

        /// <summary>
        /// Returns the name, so any control that shows items by ToString displays it. A null name
        /// gives null.
        /// </summary>
        public override string ToString()
        {
            return PayDistribution;
        }
    }
}
