/*
 * Holds deposit interest tiers as DepositInterestTierViewModel items. The model-list constructor
 * wraps each tier in a new view model and forwards them to the view-model constructor, which
 * passes them to DeepObservableCollection.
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
    public class DepositInterestTierViewModelCollection : DeepObservableCollection<DepositInterestTierViewModel>
    {
        #region Constructors

        public DepositInterestTierViewModelCollection(IEnumerable<DepositInterestTierViewModel> list) : base(list) { }

        /// <summary>
        /// Select throws ArgumentNullException when list is null.
        /// </summary>
        public DepositInterestTierViewModelCollection(IEnumerable<DepositInterestTier> list)
            : this(list.Select(p => new DepositInterestTierViewModel(p)))
        {
        }

        #endregion
    }
}
