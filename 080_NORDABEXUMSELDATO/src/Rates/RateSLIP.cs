/*
 * Holds one RateSLIP record: its own ID, the rate ID, the SLIP code and type IDs, a version
 * string, and the date and user of the last change. Fields are declared after the properties that
 * use them, which C# allows. Refresh zeroes the numeric fields and sets DateAltered to
 * DateTime.MinValue.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Rates
{
    [Serializable()]
    public class RateSLIP
    {
        /// <summary>
        /// Version_No is plain text and begins as null.
        /// </summary>
        private string strVersion_No;
        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }

        #region Properties
        public int RateSLIPID
        {
            get { return intRateSLIPID; }
            set { intRateSLIPID = value; }
        }

        public int RateID
        {
            get { return intRateID; }
            set { intRateID = value; }
        }

        public int SLIPCodeID
        {
            get { return intSLIPCodeID; }
            set { intSLIPCodeID = value; }
        }

        public int SLIPTypeID
        {
            get { return intSLIPTypeID; }
            set { intSLIPTypeID = value; }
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
        private int intRateSLIPID;
        private int intRateID;
        private int intSLIPCodeID;
        private int intSLIPTypeID;        
        private DateTime dtDateAltered;
        private int intUserAltered;
        private int intFormMode;
        #endregion

        #region Constructor
        /// <summary>
        /// The empty constructor leaves every field at its type default. That equals what Refresh
        /// assigns, so Refresh matters only for an instance being reused.
        /// </summary>
        public RateSLIP()
        { }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            intRateSLIPID       = 0;
            intRateID           = 0;
            intSLIPCodeID       = 0;
            intSLIPTypeID       = 0;           
            // new DateTime(1,1,1) is DateTime.MinValue, the same as default(DateTime).
            dtDateAltered    = new DateTime(1,1,1);
            intUserAltered      = 0;
            intFormMode         = 0;
        }
            #endregion
    }
}
