/*
 * Holds deposit category view models in an observable collection, built either from view models or
 * by wrapping each DepositCategory model in order.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    [Serializable]
    public class DepositCategoryViewModelCollection : DeepObservableCollection<DepositCategoryViewModel>
    {
        public DepositCategoryViewModelCollection(IEnumerable<DepositCategoryViewModel> list) : base(list)
        {
        }

        /// <summary>
        /// Models are projected to view models, then passed to the first constructor.
        /// </summary>
        public DepositCategoryViewModelCollection(IEnumerable<DepositCategory> list) : this(list.Select(p => new DepositCategoryViewModel(p)))
        {
        }
    }
}
