#region

using System.Windows.Controls;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for EditPaymentGatewayControl.xaml
    /// </summary>
    public partial class EditPaymentGatewayControl : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Derives from plain UserControl, not NordabexUserControl, so that base class's behaviour
        /// does not apply here.
        /// </summary>
        public EditPaymentGatewayControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
