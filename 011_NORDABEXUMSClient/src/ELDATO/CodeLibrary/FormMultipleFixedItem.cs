/*
 * Holds a code and name pair with its ID, a ServiceID, and audit and mode values, all as strings.
 * Every property reads and writes its field directly, with no checks. Fields are null on a new
 * instance until they are set. Refresh is the only member that assigns defaults.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormMultipleFixedItem
    {
        string strMFItemID;
        public string MFItemID
        {
            get { return strMFItemID; }
            set { strMFItemID = value; }
        }

        string strMFItemCode;
        public string MFItemCode
        {
            get { return strMFItemCode; }
            set { strMFItemCode = value; }
        }

        string strMFItem;
        public string MFItem
        {
            get { return strMFItem; }
            set { strMFItem = value; }
        }

        string strServiceID;
        public string ServiceID
        {
            get { return strServiceID; }
            set { strServiceID = value; }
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
            // Writes the fields directly. MFItemID, ServiceID, UserAltered and FormMode become "0"
            // and the text fields become empty. The date becomes the current culture's short-date
            // text for 1 January of year 1.
            strMFItemID = "0";
            strMFItemCode = string.Empty;
            strMFItem = string.Empty;
            strServiceID = "0";
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
