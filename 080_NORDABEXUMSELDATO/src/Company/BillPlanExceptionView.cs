/*
 * Holds a bill plan exception as display text: condition name and ID, exception ID, count, months,
 * alteration date and form mode. Properties pass values straight to and from private fields, and
 * Refresh fills all of them with starting text. Before that call every field is null.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Company
{
    [Serializable()]
   public class BillPlanExceptionView
    {
        #region private fields
        private string strBillPlanCondition;
        private string strBillPlanConditionID;
        private string strBillPlanExcptID;
        private string strDateAltered;
        private string strExcptCount;
        private string strMonths;
        private string strFormMode;
        #endregion

        #region Properties

        public string BillPlanCondition
        {
            get { return strBillPlanCondition; }
            set { strBillPlanCondition = value; }
        }

        public string BillPlanConditionID
        {
            get { return strBillPlanConditionID; }
            set { strBillPlanConditionID = value; }
        }

        public string BillPlanExcptID
        {
            get { return strBillPlanExcptID; }
            set { strBillPlanExcptID = value; }
        }

        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        public string ExcptCount
        {
            get { return strExcptCount; }
            set { strExcptCount = value; }
        }

        public string Months
        {
            get { return strMonths; }
            set { strMonths = value; }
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
            strBillPlanCondition = string.Empty;
            strBillPlanConditionID = "0";
            strBillPlanExcptID = "0";
            // DateTime(1, 1, 1) is DateTime.MinValue, and ToShortDateString formats it with the
            // current culture, e.g. "1/1/0001" under en-US. Code that compares or parses this text
            // must use that same culture.
            strDateAltered = (new DateTime(1, 1, 1)).ToShortDateString();
            // Counts and IDs reset to "0" so they parse as numbers; only the condition name resets
            // to empty text.
            strExcptCount = "0";
            strMonths = "0";
            strFormMode = "0";
        }
        #endregion
   }
}
