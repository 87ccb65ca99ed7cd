/*
 * Holds final deposit application view models in a DeepObservableCollection. The second
 * constructor wraps each model in a new view model and passes the sequence to the first.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Billing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Billing
{
    [Serializable]
    public class FinalDepositApplicationViewModelCollection : DeepObservableCollection<FinalDepositApplicationViewModel>
    {
        public FinalDepositApplicationViewModelCollection(IEnumerable<FinalDepositApplicationViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Select is deferred, so each model is wrapped only as the sequence is read; a null list
        /// throws ArgumentNullException straight away.
        /// </summary>
        public FinalDepositApplicationViewModelCollection(IEnumerable<FinalDepositApplication> list)
            : this(list.Select(p => new FinalDepositApplicationViewModel(p)))
        { }
    }
}
