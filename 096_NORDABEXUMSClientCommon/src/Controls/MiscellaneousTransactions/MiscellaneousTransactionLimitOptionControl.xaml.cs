#region 

using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Payments;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions
{
    /// <summary>
    ///     Interaction logic for MiscellaneousTransactionLimitOptionControl.xaml
    /// </summary>
    public partial class MiscellaneousTransactionLimitOptionControl : NordabexUserControl
    {
        #region Constructors

        #region MiscellaneousTransactionLimitOptionControl()

        /// <summary>
        /// Only loads the markup (the limit option picker); view-model setup is left to
        /// the base NordabexUserControl.
        /// </summary>
        public MiscellaneousTransactionLimitOptionControl() { InitializeComponent(); }

        #endregion

        #endregion Constructors
    }
}
