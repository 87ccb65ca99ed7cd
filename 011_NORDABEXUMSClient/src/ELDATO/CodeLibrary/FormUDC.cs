/*
 * Holds one definition record as strings: its ID, a type ID, a sequence, a caption, a company ID,
 * an IsMandatory flag, and audit and mode values. Every property reads and writes its field
 * directly, and none of them check their input. Refresh sets defaults; before it runs every field
 * is null.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormUDC
    {
        string strUDCID;
        public string UDCID
        {
            get { return strUDCID; }
            set { strUDCID = value; }
        }
        string strUDCTypeID;
        public string UDCTypeID
        {
            get { return strUDCTypeID; }
            set { strUDCTypeID = value; }
        }
        /// <summary>
        /// The sequence is text, so any ordering by it compares text unless the reader parses it.
        /// Refresh sets it to "0".
        /// </summary>
        string strUDCSeq;
        public string UDCSeq
        {
            get { return strUDCSeq; }
            set { strUDCSeq = value; }
        }
        string strCaption;
        public string Caption
        {
            get { return strCaption; }
            set { strCaption = value; }
        }
        string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }
        string strIsMandatory;
        /// <summary>
        /// No blank check: null or empty input is stored as given rather than being turned into
        /// "false".
        /// </summary>
        public string IsMandatory
        {
            get { return strIsMandatory; }
            set { strIsMandatory = value; }
        }

        string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }
        string strUserAltered;
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }
        string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        public void Refresh()
        {
            strUDCID = "0";
            strUDCTypeID = "0";
            strUDCSeq = "0";
            strCaption = string.Empty;
            strCompanyID = "0";
            // Goes through the setter, which stores "" unchanged. A refreshed record therefore has
            // IsMandatory empty, not "false".
            IsMandatory = "";
            // DateAltered becomes the current culture's short-date text for the earliest DateTime.
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
