/*
 * Wraps deposit arrangement view models in the shared arrangement collection type, taking either
 * ready-made view models or building one per DepositArrangement model.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    /// <summary>
    /// Collection to hold <see cref="DepositArrangementViewModel"/> items.
    /// This collection extends <see cref="ArrangementBaseViewModelCollection{DepositArrangementViewModel,DepositArrangement}"/>.
    /// </summary>
    [Serializable]
    public class DepositArrangementViewModelCollection : ArrangementBaseViewModelCollection<DepositArrangementViewModel, DepositArrangement>
    {
        public DepositArrangementViewModelCollection(IEnumerable<DepositArrangementViewModel> list) : base(list)
        {
        }

        /// <summary>
        /// Each model gets its own new DepositArrangementViewModel through the factory passed to
        /// the base, and its Parent is not set here.
        /// </summary>
        public DepositArrangementViewModelCollection(IEnumerable<DepositArrangement> list) : base(list, p => new DepositArrangementViewModel(p))
        {
        }
    }
}
