/*
 * Holds deposit codes as DepositCodeViewModel items in a DeepObservableCollection. The model-list
 * constructor wraps each DepositCode in a new view model and forwards that sequence to the
 * view-model-list constructor, which passes it to the base.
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
    public class DepositCodeViewModelCollection : DeepObservableCollection<DepositCodeViewModel>
    {
        #region Constructors

        public DepositCodeViewModelCollection(IEnumerable<DepositCodeViewModel> list) : base(list) { }

        /// <summary>
        /// A null list throws ArgumentNullException from Select before the base constructor runs.
        /// </summary>
        public DepositCodeViewModelCollection(IEnumerable<DepositCode> list)
            : this(list.Select(p => new DepositCodeViewModel(p)))
        {
        }

        #endregion
    }
}
