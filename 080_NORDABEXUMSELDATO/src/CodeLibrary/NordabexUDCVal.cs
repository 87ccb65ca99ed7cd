/*
 * Holds one value row for a UDC: its own key, the UDCID it belongs to, the UDCVal text, a default
 * flag, the alteration date, the altering user and a form mode. The properties pass values
 * through. A new instance has zeros, false, a DateTime(1, 1, 1) date and a null text. Refresh sets
 * the same values, with String.Empty for the text.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class NordabexUDCVal
    {
        private int intUDCValID = 0;
        /// <summary>
        /// This matches UDC.UDCID by name and type, which ties a value to its UDC; nothing here
        /// checks that tie.
        /// </summary>
        private int intUDCID = 0;
        private String strUDCVal;
        private Boolean bIsDefault = false;
        private DateTime dtDateAltered = new DateTime(1, 1, 1);
        /// <summary>
        /// The field and property are spelled UserALtered, unlike UserAltered elsewhere, so any
        /// code or binding that looks up members by name must use this spelling.
        /// </summary>
        private int intUserALtered = 0;
        private int intFormMode = 0;
        

        public Int32 UDCValID
        {
            get
            {
                return intUDCValID;
            }
            set
            {
                intUDCValID = value;
            }
        }
        public Int32 UDCID
        {
            get
            {
                return intUDCID;
            }
            set
            {
                intUDCID = value;
            }
        }
        public String UDCVal
        {
            get
            {
                return strUDCVal;
            }
            set
            {
                strUDCVal = value;
            }
        }
        public Boolean IsDefault
        {
            get
            {
                return bIsDefault;
            }
            set
            {
                bIsDefault = value;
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
        public Int32 UserALtered
        {
            get
            {
                return intUserALtered;
            }
            set
            {
                intUserALtered = value;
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
            intUDCValID = 0;
            intUDCID = 0;
            strUDCVal = String.Empty;
            // This goes through the IsDefault setter rather than the field; the setter only
            // assigns, so the effect is the same.
            IsDefault = false;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserALtered = 0;
            intFormMode = 0;
        }
    }
}
