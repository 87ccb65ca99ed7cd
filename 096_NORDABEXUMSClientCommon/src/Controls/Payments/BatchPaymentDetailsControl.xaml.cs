/*
 * Code-behind whose constructor only builds the control's XAML-defined element tree.
 */
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
    public partial class BatchPaymentDetailsControl
    {
        public BatchPaymentDetailsControl()
        {
            InitializeComponent();
        }
    }
}
