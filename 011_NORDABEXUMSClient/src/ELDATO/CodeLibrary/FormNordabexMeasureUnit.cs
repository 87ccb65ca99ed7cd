/*
 * Holds one unit record as strings: an ID, a name, a code, and DateAltered, UserAltered and
 * FormMode. Every property reads and writes its field directly, with no checks. Fields stay null
 * until they are set or until Refresh assigns defaults.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexMeasureUnit
    {
        string strMeasureUnitID;
        public string MeasureUnitID
        {
            get { return strMeasureUnitID; }
            set { strMeasureUnitID = value; }
        }
        string strMeasureUnit;
        public string MeasureUnit
        {
            get { return strMeasureUnit; }
            set { strMeasureUnit = value; }
        }

        string strMeasureUnitCode;
        public string MeasureUnitCode
        {
            get { return strMeasureUnitCode; }
            set { strMeasureUnitCode = value; }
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
            // ID, UserAltered and FormMode become "0" and the names become empty. The date text
            // comes from the current culture, for example "1/1/0001" under en-US.
            strMeasureUnitID = "0";
            strMeasureUnit = string.Empty;
            strMeasureUnitCode = string.Empty;
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
