/*
 * Holds a rate type's ID and description for editing. Each setter ignores equal values. Otherwise
 * it raises changing, stores the field and raises changed. The class is marked serializable.
 */
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [Serializable]
    [TrackPropertyChanges(AllProperties = true)]
    public class RateTypeVM : StatefulViewModelBase<RateType, RateTypeVM>
    {
        private int rateTypeID;
        private string description;

        public int RateTypeID
        {
            get { return rateTypeID; }
            set
            {
                if (rateTypeID != value)
                {
                    // Changing is raised before the store, so handlers can still read the old ID.
                    OnPropertyChanging(() => RateTypeID);
                    rateTypeID = value;
                    OnPropertyChanged(() => RateTypeID);
                }
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                // String != compares contents, so an equal but separate string raises no
                // notifications.
                if (description != value)
                {
                    OnPropertyChanging(() => Description);
                    description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }
    }
}
