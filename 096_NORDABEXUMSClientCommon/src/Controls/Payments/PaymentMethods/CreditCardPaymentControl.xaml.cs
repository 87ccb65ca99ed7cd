using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Payments.PaymentMethods
{
    /// <summary>
    /// Interaction logic for CreditCardPaymentControl.xaml
    /// </summary>
    public partial class CreditCardPaymentControl : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CreditCardPaymentControl"/> class.
        /// </summary>
        public CreditCardPaymentControl()
        {
            // Only loads the markup; the recurring payment option group is set up entirely in
            // XAML.
            this.InitializeComponent();
        }

        #endregion
    }
}
