/*
 * A user control whose code-behind only loads its markup in the constructor and adds no state,
 * properties or handlers.
 */
using System.Windows;
using System.Windows.Controls;

using NORDABEX.UMS.Client.ViewModels.Payments;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
    /// <summary>
    /// Interaction logic for NewPaymentDetailsControl.xaml
    /// </summary>
    public partial class NewPaymentDetailsControl : UserControl
    {
        public NewPaymentDetailsControl()
        {
            InitializeComponent();
        }
    }
}
