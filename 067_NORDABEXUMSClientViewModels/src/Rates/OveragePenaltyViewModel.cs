using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="OveragePenaltyViewModel" />.
    /// </summary>
    [Serializable]
    public class OveragePenaltyViewModel : ViewModelBase<OveragePenalty>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OveragePenaltyViewModel"/> class.
        /// </summary>
        /// <param name="model">The model<see cref="OveragePenalty"/>.</param>
        public OveragePenaltyViewModel(OveragePenalty model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets or sets the OveragePenaltyTypeID.
        /// </summary>
        public virtual int OveragePenaltyTypeID
        {
            get
            {
                return this.Model.OveragePenaltyTypeID;
            }

            set
            {
                // Writes are skipped when the value is the same, so no needless notification is
                // raised.
                if (Model.OveragePenaltyTypeID != value)
                {
                    // Only PropertyChanged is raised; no PropertyChanging comes before this model
                    // write.
                    Model.OveragePenaltyTypeID = value;
                    OnPropertyChanged(() => this.OveragePenaltyTypeID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        public virtual string Description
        {
            get
            {
                return this.Model.Description;
            }

            set
            {
                // String equality by value; null and empty are different and do raise a change.
                if (Model.Description != value)
                {
                    Model.Description = value;
                    OnPropertyChanged(() => this.Description);
                }
            }
        }
    }

    /// <summary>
    /// Defines the <see cref="OveragePenaltyViewModelCollection" />.
    /// </summary>
    [Serializable]
    public class OveragePenaltyViewModelCollection : SortableBindingList<OveragePenaltyViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OveragePenaltyViewModelCollection"/> class.
        /// </summary>
        /// <param name="list">The list<see cref="IList{OveragePenaltyViewModel}"/>.</param>
        public OveragePenaltyViewModelCollection(IList<OveragePenaltyViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OveragePenaltyViewModelCollection"/> class.
        /// </summary>
        /// <param name="list">The list<see cref="IEnumerable{OveragePenalty}"/>.</param>
        public OveragePenaltyViewModelCollection(IEnumerable<OveragePenalty> list)
            : this(list.Select(a => new OveragePenaltyViewModel(a)).ToList())
        {
        }
    }
}
