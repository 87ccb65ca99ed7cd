/*
 * Holds one UDC definition: its key, a type key, a sequence number, a caption text, a company key,
 * a mandatory flag, the alteration date, the altering user and a form mode. The properties pass
 * values through with no checks, so duplicate or negative UDCSeq values are accepted. A new
 * instance has zeros, false, a DateTime(1, 1, 1) date and a null caption. Refresh sets the same
 * values, with String.Empty for the caption.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class UDC
    {
        /// <summary>
        /// NordabexUDCVal rows point back to a UDC through a UDCID of the same name and type.
        /// </summary>
        private int intUDCID = 0;
        private int intUDCTypeID = 0;
        /// <summary>
        /// A plain integer with no ordering logic here; any sort by sequence happens in the code
        /// that reads it.
        /// </summary>
        private int intUDCSeq = 0;
        private String strCaption;
        private Int32 intCompanyID = 0;
        /// <summary>
        /// This starts false, so a new UDC reports IsMandatory as false until it is set.
        /// </summary>
        private Boolean bIsMandatory = false;
        private DateTime dtDateAltered = new DateTime(1, 1, 1);
        private int intUserAltered = 0;
        private int intFormMode = 0;
        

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
        public Int32 UDCTypeID
        {
            get
            {
                return intUDCTypeID;
            }
            set
            {
                intUDCTypeID = value;
            }
        }
        public Int32 UDCSeq
        {
            get
            {
                return intUDCSeq;
            }
            set
            {
                intUDCSeq = value;
            }
        }
        public String Caption
        {
            get
            {
                return strCaption;
            }
            set
            {
                strCaption = value;
            }
        }
        public Int32 CompanyID
        {
            get
            {
                return intCompanyID;
            }
            set
            {
                intCompanyID = value;
            }
        }
        public Boolean IsMandatory
        {
            get
            {
                return bIsMandatory;
            }
            set
            {
                bIsMandatory = value;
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
        /// <summary>
        /// Resets the caption to an empty string, so it can be displayed without a null check.
        /// </summary>
        public void Refresh()
        {
            intUDCID = 0;
            intUDCTypeID = 0;
            intUDCSeq = 0;
            strCaption = String.Empty;
            intCompanyID = 0;
            bIsMandatory = false;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
