/*
 * Holds deposit application method view models in a DeepObservableCollection. The second
 * constructor wraps each model in a new view model and hands that sequence to the first.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Billing
{
    [Serializable]
    public class DepositApplicationMethodViewModelCollection : DeepObservableCollection<DepositApplicationMethodViewModel>
    {
        public DepositApplicationMethodViewModelCollection(IEnumerable<DepositApplicationMethodViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Select is deferred, so each model is wrapped only as the sequence is read; a null list
        /// throws ArgumentNullException straight away.
        /// </summary>
        public DepositApplicationMethodViewModelCollection(IEnumerable<DepositApplicationMethod> list)
            : this(list.Select(p => new DepositApplicationMethodViewModel(p)))
        { }
    }
}
