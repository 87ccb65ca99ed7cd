/*
 * Holds one value entry as strings: its own ID, the UDCID it belongs to, its text, and audit and
 * mode values. IsDefault is a bool rather than text. Each property reads and writes its field
 * directly. Refresh sets the defaults; before it runs the strings are null and IsDefault is false.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexUDCVal
    {
        string strUDCValID;
        public string UDCValID
        {
            get { return strUDCValID; }
            set { strUDCValID = value; }
        }
        string strUDCID;
        public string UDCID
        {
            get { return strUDCID; }
            set { strUDCID = value; }
        }
        string strUDCVal;
        public string UDCVal
        {
            get { return strUDCVal; }
            set { strUDCVal = value; }
        }
        /// <summary>
        /// A bool field defaults to false on a new instance, even before Refresh runs.
        /// </summary>
        bool bIsDefault;
        public bool IsDefault
        {
            get { return bIsDefault; }
            set { bIsDefault = value; }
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
            strUDCValID = "0";
            strUDCID = "0";
            strUDCVal = string.Empty;
            // IsDefault goes through its setter, which simply stores the value. The other fields
            // are written directly.
            IsDefault = false;
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
