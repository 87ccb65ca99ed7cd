/*
 * Wraps a RateOveragePenaltyDemographic model for editing. Each change is written straight into
 * the model rather than into fields of its own, and is reported with OnPropertyChanged only. The
 * row learns its siblings and the selectable demographic items through OwningCollection, which its
 * collection sets; without it, AvailableDemographics is null and picking an ID does not refresh
 * the description. While no demographic item is chosen, the indexer reports an error for every
 * column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [Serializable]
    public class RateOveragePenaltyDemographicViewModel : ViewModelBase<RateOveragePenaltyDemographic>
    {
        public RateOveragePenaltyDemographicViewModel(RateOveragePenaltyDemographic model) : base(model)
        {
        }

        public virtual int RateID
        {
            get => Model.RateID;
            set
            {
                if (Model.RateID == value)
                    return;

                Model.RateID = value;
                OnPropertyChanged(() => RateID);
            }
        }

        public virtual string DemographicItem
        {
            get
            {
                if (Model.DemographicItem == null)
                    return string.Empty;

                return Model.DemographicItem.Description;
            }
        }

        public virtual int DemographicItemID
        {
            get => Model.DemographicItemID;
            set
            {
                if (Model.DemographicItemID == value)
                    return;

                Model.DemographicItemID = value;
                // Copies the chosen item's description onto the model when OwningCollection, its
                // DemographicItems and the model's DemographicItem are set and the ID is in the list.
                var chosen = OwningCollection?.DemographicItems?.Where(p => p.DemographicItemID == value).FirstOrDefault();
                if (Model.DemographicItem != null && chosen != null)
                    Model.DemographicItem.Description = chosen.Description;

                // DemographicItem is derived from the model, so it is notified together with the
                // ID it depends on.
                OnPropertyChanged(() => DemographicItemID);
                OnPropertyChanged(() => DemographicItem);
            }
        }

        public virtual bool CanOverrideAmount
        {
            get => Model.CanOverrideAmount;
            set
            {
                if (Model.CanOverrideAmount == value)
                    return;
                Model.CanOverrideAmount = value;
                OnPropertyChanged(() => CanOverrideAmount);
            }
        }

        protected internal RateOveragePenaltyDemographicViewModelCollection OwningCollection { get; set; }

        public IList<DemographicItemViewModel> AvailableDemographics
        {
            get
            {
                if (OwningCollection == null)
                    return null;

                // Keeps the item this row already holds plus every item no row in the collection
                // uses. An item with ID 0 is dropped whenever the collection has any row, unless
                // this row's own ID is 0. Example: rows hold 3 and 5, this row holds 3, and the
                // items are 0, 3, 5 and 7, so the result is 3 and 7.
                return
                    OwningCollection.DemographicItems.Where(
                        a => a.DemographicItemID == DemographicItemID || !OwningCollection.Any(p => p.DemographicItemID == a.DemographicItemID || a.DemographicItemID == 0)).ToList();

            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Checked before the base, so a missing item wins over any other message for any
                // column name.
                if (DemographicItemID == 0)
                    return "Please select a demographic item.";

                return base[columnName];
            }
        }
    }
}
