/*
 * Carries one selected fee priority for a company as seven string properties with plain setters.
 * Unlike most of the classes here, its constructor calls Refresh, so a new instance already holds
 * the defaults rather than nulls.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormSelectedPriorities
    {
        #region Properties

        private string strFeePriorityID;
        public string FeePriorityID
        {
            get { return strFeePriorityID; }
            set { strFeePriorityID = value; }
        }

        private string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        private string strFeeTypeID;
        public string FeeTypeID
        {
            get { return strFeeTypeID; }
            set { strFeeTypeID = value; }
        }

        private string strFeePriorityNo;
        public string FeePriorityNo
        {
            get { return strFeePriorityNo; }
            set { strFeePriorityNo = value; }
        }

        private string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        private string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        private string strUserAltered;
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }
        #endregion Properties

        /// <summary>
        /// Because Refresh runs here, DateAltered is formatted with the current culture at
        /// construction time.
        /// </summary>
        public FormSelectedPriorities()
        {
            Refresh();
        }
        /// <summary>
        /// Sets every field to an empty string except DateAltered, which gets DateTime.MinValue's
        /// short date text. IDs and FeePriorityNo therefore become empty rather than "0" as in most
        /// classes here.
        /// </summary>
        public void Refresh()
        {
            strFeePriorityID = string.Empty;
            strCompanyID = string.Empty;
            strFeeTypeID = string.Empty;
            strFeePriorityNo = string.Empty;
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strFormMode = string.Empty;
            strUserAltered = string.Empty;
        }
    }
}
