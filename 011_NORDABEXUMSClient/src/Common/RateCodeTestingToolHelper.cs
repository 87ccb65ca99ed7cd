/*
 * Builds inputs for the rate code testing tool: a copy of a tier multiplier tied to a given rate
 * ID, and one prorate choice per bill phase.
 */
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using Prorate = NORDABEX.UMS.Shared.Models.Rates.Prorate;

namespace NORDABEX.UMS.Client.Common
{
    public class RateCodeTestingToolHelper
    {
        public RateTierMultiplier TransformRateTierMultiplierForTestingTool(int rateID, RateTierMultiplier objRateTierMultiplier)
        {
            // A null source gives a default-constructed multiplier, and rateID is not applied to
            // it.
            var RateTierToReturn = new RateTierMultiplier();
            if (objRateTierMultiplier != null)
            {
                RateTierToReturn.RateID = rateID;
                RateTierToReturn.TierMultiplierTypeID = objRateTierMultiplier.TierMultiplierTypeID;
                RateTierToReturn.UsageFromServiceID = objRateTierMultiplier.UsageFromServiceID;
                RateTierToReturn.Percentage = objRateTierMultiplier.Percentage;
            }

            return RateTierToReturn;
        }

        /// <summary>
        /// Always returns three entries, in the order First, Normal, Final. Each prorate value is
        /// passed through as given, null included.
        /// </summary>
        public ModelCollection<RateCodeProrateOptions> TransformProrateOptionsForTestingTool(Prorate prorateOptionFirst, Prorate prorateOptionNormal, Prorate prorateOptionFinal)
        {
            var prorateOptionCollection = new ModelCollection<RateCodeProrateOptions>();
            prorateOptionCollection.Add(new RateCodeProrateOptions { BillType = Phase.First, ProrateSelection = prorateOptionFirst });
            prorateOptionCollection.Add(new RateCodeProrateOptions { BillType = Phase.Normal, ProrateSelection = prorateOptionNormal });
            prorateOptionCollection.Add(new RateCodeProrateOptions { BillType = Phase.Final, ProrateSelection = prorateOptionFinal });
            return prorateOptionCollection;
        }
    }
}
