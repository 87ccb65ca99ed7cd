/*
 * Holds one record of IDs, a name, a number and an active flag, all as strings. Every property
 * reads and writes its field directly, except IsActive, which turns null or blank input into
 * "false". Fields start as null. Refresh sets every field to a default, with IDs as "0" and text
 * as empty.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexRoute
    {

        string strRouteID;

        public string RouteID
        {
            get { return strRouteID; }
            set { strRouteID = value; }
        }

        string strCycleID;
        public string CycleID
        {
            get { return strCycleID; }
            set { strCycleID = value; }
        }

        string strRoute;
        public string Route
        {
            get { return strRoute; }
            set { strRoute = value; }
        }
        /// <summary>
        /// RouteNo is text, and Refresh resets it to empty rather than "0", so it is treated
        /// differently from the ID fields.
        /// </summary>
        string strRouteNo;
        public string RouteNo
        {
            get { return strRouteNo; }
            set { strRouteNo = value; }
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
            // A null, empty or whitespace-only value becomes "false"; any other value, such as
            // "True" or "N", is kept as given.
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
        /// Writes strIsActive directly, bypassing its setter. "false" would pass the setter
        /// unchanged, so the outcome is the same.
        /// </summary>
        public void Refresh()
        {
            strRouteID = "0";
            strCycleID = "0";
            strRoute = string.Empty;
            strRouteNo = string.Empty;
            strCompanyID = "0";
            strIsActive = "false";
            // Short-date text of the earliest DateTime, formatted in the current culture.
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
