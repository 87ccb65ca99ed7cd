/*
 * Holds a rate's SLIP link for editing: its ID, the chosen SLIP code, the SLIP type and the SLIP
 * codes offered to choose from. Each setter does nothing when the new value equals the stored one.
 * Otherwise it raises a changing notification, stores the value and then raises a changed
 * notification.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    using Shared.Models.ConfigureStatements;
    using Shared.Models.Rates;
    using ViewModels.Company;

    [TrackPropertyChanges(AllProperties = true)]
    public class RateSLIPVM : StatefulViewModelBase<RateSLIP, RateSLIPVM>
    {
        private int rateSLIPID;
        private SLIPCodeVM slipCode;
        private SLIPTypeEnum slipType;
        private IEnumerable<SLIPCodeVM> slipCodeChoices;

        public int RateSLIPID
        {
            get { return rateSLIPID; }
            set
            {
                if (rateSLIPID != value)
                {
                    // Changing is raised while the field still holds the old value, and changed
                    // after the store, so handlers see both states in that order.
                    OnPropertyChanging(() => RateSLIPID);
                    rateSLIPID = value;
                    OnPropertyChanged(() => RateSLIPID);
                }
            }
        }

        public SLIPCodeVM SLIPCode
        {
            get { return slipCode; }
            set
            {
                // SLIPCodeVM is compared with the != operator, so assigning the value already held
                // raises no notifications.
                if (slipCode != value)
                {
                    OnPropertyChanging(() => SLIPCode);
                    slipCode = value;
                    OnPropertyChanged(() => SLIPCode);
                }
            }
        }

        public SLIPTypeEnum SLIPType
        {
            get { return slipType; }
            set
            {
                if (slipType != value)
                {
                    OnPropertyChanging(() => SLIPType);
                    slipType = value; 
                    OnPropertyChanged(() => SLIPType);
                }
            }
        }

        public IEnumerable<SLIPCodeVM> SLIPCodeChoices
        {
            get { return slipCodeChoices; }
            set
            {
                // The static type is an interface, so != compares references. A new sequence with
                // the same codes still counts as a change and notifies.
                if (slipCodeChoices != value)
                {
                    OnPropertyChanging(() => SLIPCodeChoices);
                    slipCodeChoices = value;
                    OnPropertyChanged(() => SLIPCodeChoices);
                }
            }
        }
    }
}
