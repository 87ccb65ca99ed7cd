/*
 * Exposes a tier multiplier basis record to the UI. The view model writes its type ID straight
 * through to the wrapped model and raises a change notice. The collection type can be built from
 * either view models or raw models; raw models are first projected one by one into new view
 * models, then passed to the first constructor.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [Serializable]
    public class TierMultiplierBasedOnViewModel
        : DescriptionBaseViewModel<TierMultiplierBasedOn>
    {
        #region Ctors

        public TierMultiplierBasedOnViewModel(TierMultiplierBasedOn model)
            : base(model)
        {
        }

        #endregion

        #region Properties

        public int TierMultiplierTypeID
        {
            get { return Model.TierMultiplierTypeID; }
            set
            {
                // The equality guard means assigning the current ID neither touches the model nor
                // raises a notice.
                if (Model.TierMultiplierTypeID != value)
                {
                    Model.TierMultiplierTypeID = value;
                    OnPropertyChanged(() => TierMultiplierTypeID);
                }
            }
        }

        #endregion
    }

    [Serializable]
    public class TierMultiplierBasedOnViewModelCollection
        : DeepObservableCollection<TierMultiplierBasedOnViewModel>
    {
        #region Ctors

        public TierMultiplierBasedOnViewModelCollection(IEnumerable<TierMultiplierBasedOnViewModel> list)
            : base(list)
        {
        }

        public TierMultiplierBasedOnViewModelCollection(IEnumerable<TierMultiplierBasedOn> list)
            : this(list.Select(p => new TierMultiplierBasedOnViewModel(p)))
        {
        }

        #endregion
    }
}
