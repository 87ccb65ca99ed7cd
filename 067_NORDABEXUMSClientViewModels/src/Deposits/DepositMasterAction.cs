using System;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    public enum DepositMasterAction
    {
        /// <summary>
        /// None is zero, so a default value means no deposit action is chosen.
        /// </summary>
        None = 0,
        Add,
        Modify,
        Transfer,
        Increase,
        Interest,
        Apply,
        Adjust,
        ViewHistory,
        MakePayment,
        Void,
        Refund,
        // The setup list opens a posted deposit to be looked at only (View) and an unposted one to
        // be changed (Edit, the Modify action).
        View,
        Edit = Modify
    }
}
