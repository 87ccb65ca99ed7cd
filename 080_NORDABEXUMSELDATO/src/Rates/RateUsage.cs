/*
 * Holds usage settings for one rate: GL code, alternate and supplemental IDs, calculation method,
 * stair-step and daily flags, an override, a maximum cost, rounding direction and increment,
 * prorating, version text, and the date and user of the last change. Properties pass values to
 * private fields unchanged, except RoundToNearUnit, which is an auto-property. Refresh sets the
 * rounding direction to 4 and the increment and prorate IDs to 1, while a newly constructed object
 * has 0 in all three. Code that skips Refresh therefore gets different values for them.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Rates
{    
    [Serializable()]
    public class RateUsage
    {
        private string strVersion_No;
        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }

        #region Properties
        public int RateID
        {
            get { return intRateID; }
            set { intRateID = value; }
        }

        public int SupplimentalRateID
        {
            get { return intSupplimentalRateID; }
            set { intSupplimentalRateID = value; }
        }

        public int UsageGLCodeID
        {
            get { return intUsageGLCodeID; }
            set { intUsageGLCodeID = value; }
        }

        public int AltServiceID
        {
            get { return intAltServiceID; }
            set { intAltServiceID = value; }
        }

        public int UsageCalcMethodID
        {
            get { return intUsageCalcMethodID; }
            set { intUsageCalcMethodID = value; }
        }

        /// <summary>
        /// IsStairStep and IsDailyRate are independent flags, and nothing here stops both being
        /// true.
        /// </summary>
        public bool IsStairStep
        {
            get { return blnIsStairStep; }
            set { blnIsStairStep = value; }
        }

        public bool IsDailyRate
        {
            get { return blnIsDailyRate; }
            set { blnIsDailyRate = value; }
        }

        public int RateOverrideID
        {
            get { return intRateOverrideID; }
            set { intRateOverrideID = value; }
        }

        /// <summary>
        /// UsageMaxCost is decimal and resets to 0.0m; the class does no arithmetic with it.
        /// </summary>
        public decimal UsageMaxCost
        {
            get { return decUsageMaxCost; }
            set { decUsageMaxCost = value; }
        }

        public DateTime DateAltered
        {
            get { return dtDateAltered; }
            set { dtDateAltered = value; }
        }

        public int UserAltered
        {
            get { return intUserAltered; }
            set { intUserAltered = value; }
        }

        public int FormMode
        {
            get { return intFormMode; }
            set { intFormMode = value; }
        }

        public int RoundUsageDirectionID
        {
            get { return intRoundUsageDirectionID; }
            set { intRoundUsageDirectionID = value; }
        }

        public int RoundUsageIncrementID
        {
            get { return intRoundUsageIncrementID; }
            set { intRoundUsageIncrementID = value; }
        }

        public int ProrateID
        {
            get { return intProrateID; }
            set { intProrateID = value; }
        }
        #endregion

        #region private fields
        private int intRateID;
        private int intSupplimentalRateID;
        private int intUsageGLCodeID;
        private int intAltServiceID;
        private int intUsageCalcMethodID;
        private bool blnIsStairStep;
        private bool blnIsDailyRate;
        private int intRateOverrideID;
        private decimal decUsageMaxCost;
        private DateTime dtDateAltered;
        private int intUserAltered;
        private int intFormMode;
        private int intRoundUsageDirectionID;
        private int intRoundUsageIncrementID;
        /// <summary>
        /// A public auto-property declared among the private fields. Its backing field is hidden,
        /// so Refresh resets it through this setter.
        /// </summary>
        public bool RoundToNearUnit { get; set; }
        private int intProrateID;

        #endregion

        #region Constructor
        /// <summary>
        /// The empty constructor leaves intRoundUsageDirectionID, intRoundUsageIncrementID and
        /// intProrateID at 0, not the 4, 1 and 1 that Refresh gives them.
        /// </summary>
        public RateUsage()
        { }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            intRateID               = 0;
            intSupplimentalRateID   = 0;
            intUsageGLCodeID        = 0;
            intAltServiceID         = 0;
            intUsageCalcMethodID    = 0;
            blnIsStairStep          = false;
            blnIsDailyRate          = false;
            intRateOverrideID       = 0;
            decUsageMaxCost         = 0.0m;
            dtDateAltered           = new DateTime(1,1,1);
            intUserAltered          = 0;
            intFormMode             = 0;
            // These three IDs reset to non-zero values, so changing them changes the starting
            // state of every refreshed RateUsage.
            intRoundUsageDirectionID= 4;
            intRoundUsageIncrementID= 1;
            RoundToNearUnit         =false;
            intProrateID            = 1;
        }
        #endregion

    }
}
