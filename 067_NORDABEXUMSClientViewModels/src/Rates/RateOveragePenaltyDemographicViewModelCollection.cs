/*
 * A binding list of penalty demographic rows that stamps itself as OwningCollection on each row it
 * receives, whether passed to a constructor, inserted or replaced in place. This lets each row
 * reach its siblings and DemographicItems. The second constructor first wraps each model in a new
 * row.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [Serializable]
    public class RateOveragePenaltyDemographicViewModelCollection : SortableBindingList<RateOveragePenaltyDemographicViewModel>
    {
        public RateOveragePenaltyDemographicViewModelCollection(IList<RateOveragePenaltyDemographicViewModel> list) : base(list)
        {
            // Rows handed to the constructor are stamped here directly rather than through
            // InsertItem.
            foreach (var item in Items)
                item.OwningCollection = this;
        }

        public RateOveragePenaltyDemographicViewModelCollection(IEnumerable<RateOveragePenaltyDemographic> list) : this(list.Select(a => new RateOveragePenaltyDemographicViewModel(a)).ToList())
        {
        }

        protected override void InsertItem(int index, RateOveragePenaltyDemographicViewModel item)
        {
            item.OwningCollection = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, RateOveragePenaltyDemographicViewModel item)
        {
            item.OwningCollection = this;
            base.SetItem(index, item);
        }

        /// <summary>
        /// Set internally after construction; until it is set, the lookup in a row's ID setter
        /// finds nothing and no description is copied.
        /// </summary>
        public DemographicItemViewModelCollection DemographicItems { get; internal set; }
    }
}
