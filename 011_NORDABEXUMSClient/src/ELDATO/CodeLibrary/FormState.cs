/*
 * Holds one state record, made of an ID, an abbreviation and a name, plus audit and mode values,
 * all as strings. Each property reads and writes its field directly. Refresh assigns defaults;
 * until then, or until a setter runs, fields are null.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormState
    {
        string strStateID;
        public string StateID
        {
            get { return strStateID; }
            set { strStateID = value; }
        }
        string strStateAbv;
        public string StateAbv
        {
            get { return strStateAbv; }
            set { strStateAbv = value; }
        }
        string strStateName;
        public string StateName
        {
            get { return strStateName; }
            set { strStateName = value; }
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

        /// <summary>
        /// StateID, UserAltered and FormMode become "0" and both name fields become empty.
        /// DateAltered becomes the current culture's short-date text for the earliest DateTime.
        /// </summary>
        public void Refresh()
        {
            strStateID = "0";
            strStateAbv = string.Empty;
            strStateName = string.Empty;
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
