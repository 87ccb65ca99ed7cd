/*
 * Holds deposit interest services as DepositInterestServiceViewModel items. Each view model built
 * by the model-list constructor sets its initial IsSelected from its own DepositID before the
 * sequence reaches DeepObservableCollection.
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
    public class DepositInterestServiceViewModelCollection : DeepObservableCollection<DepositInterestServiceViewModel>
    {
        #region Constructors

        public DepositInterestServiceViewModelCollection(IEnumerable<DepositInterestServiceViewModel> list) : base(list) { }

        /// <summary>
        /// Select throws ArgumentNullException when list is null.
        /// </summary>
        public DepositInterestServiceViewModelCollection(IEnumerable<DepositInterestService> list)
            : this(list.Select(p => new DepositInterestServiceViewModel(p)))
        {
        }

        #endregion
    }
}
