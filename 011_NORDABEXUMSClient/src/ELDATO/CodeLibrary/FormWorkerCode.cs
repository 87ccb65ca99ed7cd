/*
 * Holds one person-like record as strings: an ID, a title ID and title, first, middle and last
 * name parts, a suffix, a code, a company ID, an active flag, two enable flags, and audit and mode
 * values. IsActive stores "false" for null or blank input; the others read and write their fields
 * directly. Refresh resets most fields, but it leaves TitleEnable and SuffixEnable untouched and
 * uses 1900-01-01 for the date.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormWorkerCode
    {

        string strWorkOrderAssignmentID;
        public string WorkOrderAssignmentID
        {
            get { return strWorkOrderAssignmentID; }
            set { strWorkOrderAssignmentID = value; }
        }
        string strWOATitleID;
        public string WOATitleID
        {
            get { return strWOATitleID; }
            set { strWOATitleID = value; }
        }
        string strWOAFName;
        public string WOAFName
        {
            get { return strWOAFName; }
            set { strWOAFName = value; }
        }
        string strWOAMName;
        public string WOAMName
        {
            get { return strWOAMName; }
            set { strWOAMName = value; }
        }
        string strWOALNAme;
        public string WOALNAme
        {
            get { return strWOALNAme; }
            set { strWOALNAme = value; }
        }
        string strWOASuffix;
        public string WOASuffix
        {
            get { return strWOASuffix; }
            set { strWOASuffix = value; }
        }
        string strWorkOrderAssignmentCode;
        public string WorkOrderAssignmentCode
        {
            get { return strWorkOrderAssignmentCode; }
            set { strWorkOrderAssignmentCode = value; }
        }
        string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        string strIsActive;
        public string IsActive
        {
            get { return strIsActive; }
            // For example, null or "   " becomes "false", and "true" is stored unchanged.
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIsActive = "false";
                    return;
                }

                strIsActive = value;
            }
        }
        string strDateAltered;
        /// <summary>
        /// The property is spelled DateALtered. Any code that looks it up by name must use this
        /// exact spelling.
        /// </summary>
        public string DateALtered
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
        /// <summary>
        /// TitleEnable and SuffixEnable are not reset by Refresh, so they keep their last values,
        /// or null on a new instance.
        /// </summary>
        string strTitleEnable;
        public string TitleEnable
        {
            get { return strTitleEnable; }
            set { strTitleEnable = value; }
        }
        string strSuffixEnable;
        public string SuffixEnable
        {
            get { return strSuffixEnable; }
            set { strSuffixEnable = value; }
        }
        string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }
        string strTitle;
        public string Title
        {
            get { return strTitle; }
            set { strTitle = value; }
        }

        public void Refresh()
        {
            strWorkOrderAssignmentID = "0";
            strWOATitleID = "0";
            strWOAFName = string.Empty;
            strWOAMName = string.Empty;
            strWOALNAme = string.Empty;
            strWOASuffix = string.Empty;
            strWorkOrderAssignmentCode = string.Empty;
            strCompanyID = "0";
            // Uses the setter; "false" is non-blank, so it is stored as given.
            IsActive = "false";
            // Uses 1 January 1900 rather than year 1. Under en-US, for example, this gives
            // "1/1/1900", and the format follows the current culture.
            strDateAltered = new System.DateTime(1900,1,1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
            // Title is reset to empty, but the WOATitleID above is reset to "0".
            strTitle = "";
        }
    }
}
