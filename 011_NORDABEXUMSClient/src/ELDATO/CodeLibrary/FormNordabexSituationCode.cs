/*
 * Holds a situation record as strings: its ID, name and code, the WorkOrderCodeID and CompanyID it
 * refers to, and audit and mode values. Every property reads and writes its field directly, with
 * no validation, so any text, including null, can be stored. Refresh is the only member that sets
 * defaults.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexSituationCode
    {
        string strSituationCodeID;
        public string SituationCodeID
        {
            get { return strSituationCodeID; }
            set { strSituationCodeID = value; }
        }

        string strSituation;
        public string Situation
        {
            get { return strSituation; }
            set { strSituation = value; }
        }

        string strWorkOrderCodeID;
        public string WorkOrderCodeID
        {
            get { return strWorkOrderCodeID; }
            set { strWorkOrderCodeID = value; }
        }

        string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        string strSituationCode;
        public string SituationCode
        {
            get { return strSituationCode; }
            set { strSituationCode = value; }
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
            // The three ID fields, UserAltered and FormMode become "0", and Situation and
            // SituationCode become empty. DateAltered becomes the culture-formatted short date of
            // 1 January, year 1.
            strSituationCodeID = "0";
            strSituation = string.Empty;
            strWorkOrderCodeID = "0";
            strCompanyID = "0";
            strSituationCode = string.Empty;
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
