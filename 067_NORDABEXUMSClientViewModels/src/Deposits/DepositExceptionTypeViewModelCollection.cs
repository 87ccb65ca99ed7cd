/*
 * Holds deposit exception types as DepositExceptionTypeViewModel items. The model-list constructor
 * wraps each model in a new view model and forwards the result to the view-model constructor,
 * which hands it to DeepObservableCollection.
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
    public class DepositExceptionTypeViewModelCollection : DeepObservableCollection<DepositExceptionTypeViewModel>
    {
        #region Constructors

        public DepositExceptionTypeViewModelCollection(IEnumerable<DepositExceptionTypeViewModel> list) : base(list) { }

        /// <summary>
        /// Select throws ArgumentNullException when list is null.
        /// </summary>
        public DepositExceptionTypeViewModelCollection(IEnumerable<DepositExceptionType> list)
            : this(list.Select(p => new DepositExceptionTypeViewModel(p)))
        {
        }

        #endregion
    }
}
