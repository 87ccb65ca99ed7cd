/*
 * Code-behind whose constructor only loads the control's XAML markup via InitializeComponent.
 */
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
    public partial class CreateECheckPaymentControl
    {
        public CreateECheckPaymentControl()
        {
            InitializeComponent();
        }
    }
}
