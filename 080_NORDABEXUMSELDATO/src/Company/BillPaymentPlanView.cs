/*
 * Holds one bill payment plan record entirely as text, including its identifiers, active flag and
 * form mode. Each property reads and writes a single private field with no checks or conversion,
 * and Refresh puts the object into a fixed starting state. The class declares no constructor, so
 * every field stays null until Refresh runs or a setter is called.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Company
{
    [Serializable()]
    public class BillPaymentPlanView
    {

        #region private fields
        private string strBillPeriodID;
        private string strBillPlan;
        private string strBillPlanCode;
        private string strBillPlanID;
        private string strBillPlanType;
        private string strCompanyID;
        private string strFormMode;
        private string strIsActive;
        #endregion

        #region Properties
        public string IsActive
        {
            get { return strIsActive; }
            set { strIsActive = value; }
        }

        public string BillPeriodID
        {
            get { return strBillPeriodID; }
            set { strBillPeriodID = value; }
        }

        public string BillPlan
        {
            get { return strBillPlan; }
            set { strBillPlan = value; }
        }

        public string BillPlanCode
        {
            get { return strBillPlanCode; }
            set { strBillPlanCode = value; }
        }

        public string BillPlanID
        {
            get { return strBillPlanID; }
            set { strBillPlanID = value; }
        }

        public string BillPlanType
        {
            get { return strBillPlanType; }
            set { strBillPlanType = value; }
        }

        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            // ID fields reset to the text "0", while name, code and type fields reset to empty
            // text. Parsing an ID with int.Parse after Refresh therefore yields 0, whereas an
            // empty string would throw.
            strBillPeriodID = "0";
            strBillPlan      = string.Empty;
            strBillPlanCode  = string.Empty;
            strBillPlanID    = "0";
            strBillPlanType  = string.Empty;
            strCompanyID      = "0";
            strFormMode      = "0";
            // IsActive and FormMode are also text, and both read "0" after Refresh.
            strIsActive = "0";

        }
        #endregion
    }
}
