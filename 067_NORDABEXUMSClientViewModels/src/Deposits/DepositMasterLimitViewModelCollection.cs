/*
 * Holds the limit lines of one deposit master operation as DepositMasterLimitViewModel items. The
 * model-list constructor gives every item the same parent instance, so a change made through one
 * item's IsRefund is pushed to the single Parent.Action that all of them share.
 */
#region References

using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Deposits;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    [Serializable]
    public class DepositMasterLimitViewModelCollection : DeepObservableCollection<DepositMasterLimitViewModel>
    {
        #region Constructors

        public DepositMasterLimitViewModelCollection(IEnumerable<DepositMasterLimitViewModel> list) : base(list) { }

        /// <summary>
        /// Select throws ArgumentNullException when list is null; a null parent is passed along
        /// without a check.
        /// </summary>
        public DepositMasterLimitViewModelCollection(IEnumerable<DepositMasterLimit> list, DepositMasterViewModel parent)
            : this(list.Select(p => new DepositMasterLimitViewModel(p, parent)))
        {
        }

        #endregion
    }
}
