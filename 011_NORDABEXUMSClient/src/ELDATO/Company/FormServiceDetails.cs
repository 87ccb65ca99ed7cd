/*
 * Carries a service's pay-off order for a company as six plain string properties; its constructor
 * calls Refresh, so a new instance starts with defaults instead of nulls.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormServiceDetails
    {
        #region Properties

        private string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        private string strServiceID;
        public string ServiceID
        {
            get { return strServiceID; }
            set { strServiceID = value; }
        }
      
        private string strPayOffOrder;
        public string PayOffOrder
        {
            get { return strPayOffOrder; }
            set { strPayOffOrder = value; }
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

        public FormServiceDetails()
        {
            Refresh();
        }
        /// <summary>
        /// Sets every field to an empty string except DateAltered, which gets DateTime.MinValue's
        /// short date text in the current culture, e.g. "1/1/0001" under en-US. Unlike FormService,
        /// it uses empty strings rather than "0" for the IDs and PayOffOrder.
        /// </summary>
        public void Refresh()
        {
            strCompanyID = string.Empty;
            strServiceID = string.Empty;
            strPayOffOrder = string.Empty;
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strFormMode = string.Empty;
            strUserAltered = string.Empty;
        }
    }
}
