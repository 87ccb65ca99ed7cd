/*
 * Holds one SurchargeService record linking a rate ID, a service ID and a ServicedependentTypeID,
 * plus version text and the date and user of the last change. Each property is a direct accessor
 * over one private field. Refresh sets every numeric field to 0 and DateAltered to
 * DateTime.MinValue.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Rates
{    
    [Serializable()]
    public class SurchargeService
    {
        private string strVersion_No;
        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }

        

        #region Properties
        public int SurchargeServiceID
        {
            get { return intSurchargeServiceID; }
            set { intSurchargeServiceID = value; }
        }

        /// <summary>
        /// The property and its field both use the spelling ServicedependentTypeID, which callers
        /// must match.
        /// </summary>
        public int ServicedependentTypeID
        {
            get { return intServicedependentTypeID; }
            set { intServicedependentTypeID = value; }
        }

        public int RateID
        {
            get { return intRateID; }
            set { intRateID = value; }
        }

        public int ServiceID
        {
            get { return intServiceID; }
            set { intServiceID = value; }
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
        #endregion

        #region private fields
        private int intSurchargeServiceID;
        private int intRateID; 
	    private int intServiceID;
        private DateTime dtDateAltered;
        private int intUserAltered;
        private int intFormMode;
        /// <summary>
        /// Declared last, but Refresh resets it with the others.
        /// </summary>
        private int intServicedependentTypeID;

        #endregion

        #region Constructor
        /// <summary>
        /// Fields begin at their type defaults, equal to what Refresh assigns, so Refresh affects
        /// only a reused instance.
        /// </summary>
        public SurchargeService()
        { }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            intSurchargeServiceID    = 0;
            intRateID              = 0;  
            intServiceID            = 0;            
            // DateTime(1,1,1) is DateTime.MinValue, so a refreshed date equals default(DateTime).
            dtDateAltered        = new DateTime(1,1,1);
            intUserAltered          = 0;
            intFormMode             = 0;
            intServicedependentTypeID = 0;

        }
        #endregion

    }
}
