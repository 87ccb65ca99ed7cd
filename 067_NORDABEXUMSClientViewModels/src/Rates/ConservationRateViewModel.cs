using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="ConservationRateViewModel" />.
    /// </summary>
    [Serializable]
    public class ConservationRateViewModel : ViewModelBase<ConservationRate>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConservationRateViewModel"/> class.
        /// </summary>
        /// <param name="model">The model<see cref="ConservationRate"/>.</param>
        public ConservationRateViewModel(ConservationRate model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets or sets the RateID.
        /// </summary>
        public int RateID
        {
            get
            {
                // Reads straight through to the wrapped model, so the model stays the only store
                // for this value and nothing is cached here.
                return this.Model.RateID;
            }

            set
            {
                // The equality check keeps a rebind of the same value from raising a change
                // notification.
                if (this.Model.RateID != value)
                {
                    this.Model.RateID = value;
                    // Only PropertyChanged is raised here; unlike the stateful view models, no
                    // PropertyChanging comes before the write.
                    this.OnPropertyChanged(() => this.RateID);
                }
            }
        }
    }

    /// <summary>
    /// Defines the <see cref="ConservationRateViewModelCollection" />.
    /// </summary>
    [Serializable]
    public class ConservationRateViewModelCollection : DeepObservableCollection<ConservationRateViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConservationRateViewModelCollection"/> class.
        /// </summary>
        /// <param name="list">The list<see cref="IEnumerable{ConservationRateViewModel}"/>.</param>
        public ConservationRateViewModelCollection(IEnumerable<ConservationRateViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConservationRateViewModelCollection"/> class.
        /// </summary>
        /// <param name="list">The list<see cref="IEnumerable{ConservationRate}"/>.</param>
        public ConservationRateViewModelCollection(IEnumerable<ConservationRate> list)
            : this(list.Select(p => new ConservationRateViewModel(p)))
        {
        }
    }
}
