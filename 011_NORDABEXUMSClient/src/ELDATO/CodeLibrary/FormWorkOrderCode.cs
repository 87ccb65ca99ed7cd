/*
 * Holds one work order code record as strings: ID, company, code, name, cost, GL code, meter
 * disposition, tax IDs, an active flag, and audit and mode values. Every property, including
 * IsActive, reads and writes its field directly with no checks. Refresh assigns defaults, and
 * there IsActive starts as "true".
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormWorkOrderCode
    {
        /// <summary>
        /// The empty constructor sets nothing, so every field is null until the setters or Refresh
        /// run.
        /// </summary>
        public FormWorkOrderCode()
        {}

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
        string strWorkOrderCode;
        public string WorkOrderCode
        {
            get { return strWorkOrderCode; }
            set { strWorkOrderCode = value; }
        }

        /// <summary>
        /// The cost is kept as text and is not checked here. Refresh sets it to "0.0".
        /// </summary>
        string strWorkOrderCost;
        public string WorkOrderCost
        {
            get { return strWorkOrderCost; }
            set { strWorkOrderCost = value; }
        }
        string strGLCodeID;
        public string GLCodeID
        {
            get { return strGLCodeID; }
            set { strGLCodeID = value; }
        }

        string strWorkOrder;
        public string WorkOrder
        {
            get { return strWorkOrder; }
            set { strWorkOrder = value; }
        }

        string strMeterDispositionID;
        public string MeterDispositionID
        {
            get { return strMeterDispositionID; }
            set { strMeterDispositionID = value; }
        }
        string strIsActive;
        public string IsActive
        {
            get { return strIsActive; }
            // This setter has no blank check, so null or "" is stored as given.
            set { strIsActive = value; }
        }
        string strTaxID;
        public string TaxID
        {
            get { return strTaxID; }
            set { strTaxID = value; }
        }

        string strTaxTypeID;
        public string TaxTypeID
        {
            get { return strTaxTypeID; }
            set { strTaxTypeID = value; }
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
            strWorkOrderCodeID = "0";
            strCompanyID = "0";
            strWorkOrderCode = string.Empty;
            // The decimal-looking default "0.0" matches the text format of a cost, while the IDs
            // use "0".
            strWorkOrderCost = "0.0";
            strGLCodeID = "0";
            strWorkOrder = string.Empty;
            strMeterDispositionID = "0";
            // A refreshed record starts active ("true").
            strIsActive = "true";
            strTaxID = "0";
            strTaxTypeID = "0";
            // Short-date text of the earliest DateTime, formatted in the current culture.
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
