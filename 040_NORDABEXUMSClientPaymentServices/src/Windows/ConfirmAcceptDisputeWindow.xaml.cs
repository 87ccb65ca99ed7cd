using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Windows
{
    /// <summary>
    ///  Interaction logic for ConfirmAcceptDisputeWindow.xaml
    /// </summary>
    public partial class ConfirmAcceptDisputeWindow : NordabexWindow
    {
        #region Constructors and Destructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public ConfirmAcceptDisputeWindow()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
