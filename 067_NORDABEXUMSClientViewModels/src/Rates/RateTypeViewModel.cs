/*
 * Exposes a RateType model read-only: its ID, its description, and the ID converted to
 * RateTypeEnum. Every value is read from the model on each access, so nothing is cached.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [TrackPropertyChanges(AllProperties=true)]
    public class RateTypeViewModel : ViewModelBase<RateType>
    {
        public int RateTypeID
        {
            get { return Model.RateTypeID; }
        }

        public string Description
        {
            // The cast throws InvalidCastException if the model is not a DescriptionBase.
            get { return ((DescriptionBase)Model).Description; }
        }

        public RateTypeEnum RateTypeEnum
        {
            // Converts the numeric ID with the ToEnum extension each time it is read.
            get { return RateTypeID.ToEnum<RateTypeEnum>(); }
        }

        public RateTypeViewModel(RateType rateType)
            : base(rateType)
        { }
    }
}
