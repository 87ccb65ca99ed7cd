/*
 * Holds the settings of one rate surcharge: rate and CCM IDs, a base GL code, a percentage and a
 * cost, an application condition, a usage figure, a consumption switch, version text, and the date
 * and user of the last change. Every property wraps one private field without checks or
 * calculation. Refresh returns the numeric, date and bool fields to the defaults a new instance
 * already has.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Rates
{    
    [Serializable()]
    public class RateSurcharge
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

        /// <summary>
        /// RateCCMID, SurchargeCCMID and ConsumptionCCMID are three independent ints; setting one
        /// leaves the others unchanged.
        /// </summary>
        public int RateCCMID
        {
            get { return intRateCCMID; }
            set { intRateCCMID = value; }
        }

        public int SurchargeCCMID
        {
            get { return intSurchargeCCMID; }
            set { intSurchargeCCMID = value; }
        }

        public int BaseGLCodeID
        {
            get { return intBaseGLCodeID; }
            set { intBaseGLCodeID = value; }
        }

        /// <summary>
        /// RatePercent and RateCost are both stored, and nothing in this class chooses between them
        /// or computes one from the other.
        /// </summary>
        public decimal RatePercent
        {
            get { return decRatePercent; }
            set { decRatePercent = value; }
        }

        public decimal RateCost
        {
            get { return decRateCost; }
            set { decRateCost = value; }
        }

        public int ApplicationConditionID
        {
            get { return intApplicationConditionID; }
            set { intApplicationConditionID = value; }
        }

        /// <summary>
        /// Reset to zero by Refresh, so a reused record does not keep its old
        /// threshold.
        /// </summary>
        public decimal UsageExceeded
        {
            get { return decUsageExceeded; }
            set { decUsageExceeded = value; }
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

        public int ConsumptionCCMID
        {
            get { return intConsumptionCCMID; }
            set { intConsumptionCCMID = value; }
        }
        /// <summary>
        /// UseConsumption is a separate bool from ConsumptionCCMID, and this class does not tie the
        /// two together.
        /// </summary>
        public bool UseConsumption
        {
            get { return blnUseConsumption; }
            set { blnUseConsumption= value; }
        }

       
        #endregion

        #region private fields
        private int intRateID; 
	    private int intRateCCMID;
        private int intSurchargeCCMID;
        private int intBaseGLCodeID;
	    private decimal decRatePercent;
	    private decimal decRateCost; 
        /// <summary>
        /// Refresh sets this field and decUsageExceeded back to zero, so neither keeps its previous
        /// value after a reset.
        /// </summary>
        private int intApplicationConditionID;
        private decimal decUsageExceeded;
        private DateTime dtDateAltered;
        private int intUserAltered;
        private int intFormMode;
        private int intConsumptionCCMID;
        private bool blnUseConsumption;

        #endregion

        #region Constructor
        /// <summary>
        /// The empty constructor leaves fields at their type defaults, which match Refresh's
        /// values, so Refresh only changes an object that has been used.
        /// </summary>
        public RateSurcharge()
        { }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            intRateID               = 0;
            intRateCCMID            = 0;
            intSurchargeCCMID       = 0;
            intBaseGLCodeID         = 0;
            // 0.0m compares equal to 0m but keeps one decimal place, so it prints as "0.0".
            decRatePercent          = 0.0m;
            decRateCost             = 0.0m;
            intApplicationConditionID = 0;
            decUsageExceeded        = 0.0m;
            dtDateAltered        = new DateTime(1,1,1);
            intUserAltered          = 0;
            intFormMode             = 0;

            // ConsumptionCCMID and UseConsumption are reset after the rest. The order does not
            // matter, since no field here depends on another.
            intConsumptionCCMID     = 0;
            blnUseConsumption       = false;
        }
            #endregion
        
        
    }
}
