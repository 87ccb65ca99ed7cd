/*
 * Holds a bill plan exception with numeric types: int IDs, a byte count and months, and the date
 * and user of the last change. Properties map one-to-one to private fields. Refresh sets every
 * field to zero or DateTime.MinValue, the same values a new instance already has, so it matters
 * mainly when an object is reused.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Company
{
    [Serializable()]
    public class BillPlanExcpt
    {
        #region private fields
        private int intBillPlanExcptID;
        private int intBillPlanID;
        private int intBillPlanConditionID;
        /// <summary>
        /// ExcptCount and Months are bytes, limited to 0 through 255. An int needs an explicit
        /// cast, which in an unchecked context wraps, so (byte)256 gives 0.
        /// </summary>
        private byte bytExcptCount;
        private byte bytMonths;
        private DateTime dtDateAltered;
        private int intUserAltered;
        /// <summary>
        /// FormMode is an int here, while BillPaymentPlanView and BillPlanExceptionView hold it as
        /// text, so values moving between them need conversion.
        /// </summary>
        private int intFormMode;
        #endregion

        #region Properties
        public int BillPlanExcptID
        {
            get { return intBillPlanExcptID; }
            set { intBillPlanExcptID = value; }
        }

        public int BillPlanID
        {
            get { return intBillPlanID; }
            set { intBillPlanID = value; }
        }

        public int BillPlanConditionID
        {
            get { return intBillPlanConditionID; }
            set { intBillPlanConditionID = value; }
        }

        public byte ExcptCount
        {
            get { return bytExcptCount; }
            set { bytExcptCount = value; }
        }

        public byte Months
        {
            get { return bytMonths; }
            set { bytMonths = value; }
        }

        public DateTime DateAltered
        {
            get { return dtDateAltered; }
            set { dtDateAltered = value; }
        }

        public int UserAltered
        {
            get { return intUserAltered; }
            set { intUserAltered = value; }
        }

        public int FormMode
        {
            get { return intFormMode; }
            set { intFormMode = value; }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            intBillPlanExcptID      = 0;
            intBillPlanID           = 0;
            intBillPlanConditionID  = 0;
            bytExcptCount           = 0;
            bytMonths               = 0;
            // new DateTime(1,1,1) equals DateTime.MinValue and default(DateTime), so a refreshed
            // date cannot be told apart from one never set.
            dtDateAltered        = new DateTime(1,1,1)       ;
            intUserAltered          = 0;
            intFormMode             = 0;
        }
        #endregion
    }
}
