/*
 * Holds one misc code record: its key, a code string, GL code and service keys, a Misc text, a
 * decimal MiscCost, an active flag, the alteration date, the altering user and a form mode. The
 * properties store and return values unchanged, so MiscCost accepts negative values and any scale.
 * Refresh sets strings to String.Empty, numbers to zero, IsActive to false and the date to
 * DateTime(1, 1, 1). Apart from the strings and the scale of the cost, this matches a new
 * instance.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class NordabexMiscCode
    {
        private int intMiscCodeID = 0;
        private string strMiscCode;
        private int intGLCodeID = 0;
        private int intServiceID = 0;
        private String strMisc;
        /// <summary>
        /// There is no initializer, so a new instance holds 0m with scale 0, and ToString gives
        /// "0".
        /// </summary>
        private decimal decMiscCost;
        /// <summary>
        /// This starts false, so a new record reports IsActive as false until it is set.
        /// </summary>
        private Boolean blnIsActive = false;
        private DateTime dtDateAltered = new DateTime(1, 1, 1);
        private int intUserAltered = 0;
        private int intFormMode = 0;


        public Int32 MiscCodeID
        {
            get
            {
                return intMiscCodeID;
            }
            set
            {
                intMiscCodeID = value;
            }
        }
        public string MiscCode
        {
            get
            {
                return strMiscCode;
            }
            set
            {
                strMiscCode = value;
            }
        }
        public Int32 GLCodeID
        {
            get
            {
                return intGLCodeID;
            }
            set
            {
                intGLCodeID = value;
            }
        }
        public Int32 ServiceID
        {
            get
            {
                return intServiceID;
            }
            set
            {
                intServiceID = value;
            }
        }
        public string Misc
        {
            get
            {
                return strMisc;
            }
            set
            {
                strMisc = value;
            }
        }
        public decimal MiscCost
        {
            get
            {
                return decMiscCost;
            }
            set
            {
                decMiscCost = value;
            }
        }
        public Boolean IsActive
        {
            get
            {
                return blnIsActive;
            }
            set
            {
                blnIsActive = value;
            }
        }
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }
            set
            {
                dtDateAltered = value;
            }
        }
        public Int32 UserAltered
        {
            get
            {
                return intUserAltered;
            }
            set
            {
                intUserAltered = value;
            }
        }
        public Int32 FormMode
        {
            get
            {
                return intFormMode;
            }
            set
            {
                intFormMode = value;
            }
        }
        public void Refresh()
        {

            intMiscCodeID = 0;
            strMiscCode = String.Empty;
            intGLCodeID = 0;
            intServiceID = 0;
            strMisc = String.Empty;
            // 0.0m keeps one decimal place, so after Refresh MiscCost.ToString() gives "0.0" where
            // a new instance gives "0". The two still compare equal as numbers.
            decMiscCost = 0.0m;
            blnIsActive = false;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;

        }
    }
}
