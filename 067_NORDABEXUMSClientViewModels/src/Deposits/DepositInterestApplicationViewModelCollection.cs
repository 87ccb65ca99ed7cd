/*
 * Holds deposit interest applications as DepositInterestApplicationViewModel items. The model-list
 * constructor wraps each model in a new view model and forwards them to the view-model
 * constructor, which passes them to DeepObservableCollection.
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
    public class DepositInterestApplicationViewModelCollection : DeepObservableCollection<DepositInterestApplicationViewModel>
    {
        #region Constructors

        public DepositInterestApplicationViewModelCollection(IEnumerable<DepositInterestApplicationViewModel> list) : base(list) { }

        /// <summary>
        /// Select throws ArgumentNullException when list is null.
        /// </summary>
        public DepositInterestApplicationViewModelCollection(IEnumerable<DepositInterestApplication> list)
            : this(list.Select(p => new DepositInterestApplicationViewModel(p)))
        {
        }

        #endregion
    }
}
