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
        Refund
    }
}
