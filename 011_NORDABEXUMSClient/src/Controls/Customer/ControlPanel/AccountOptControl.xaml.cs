using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// The customer tab's deferred charges: the account's opt-in to each deferred charge
    /// (AccountOptViewModel.DeferredChargeOpts), changeable only with the optional billing right
    /// (CanOpt). The view model is the DataContext.
    /// </summary>
    public partial class AccountOptControl : UserControl
    {
        public AccountOptControl()
        {
            InitializeComponent();
        }
    }
}
