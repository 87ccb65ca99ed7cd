/*
 * Carries a company service record as nine string properties: IDs, the service name, a pay-off
 * order, two flags and audit fields. IsBillable and IsAvailable replace a null, empty or
 * whitespace value with "false" and keep other strings unchanged; the remaining setters store
 * input as given. Fields are null until assigned or until Refresh runs.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormService
    {
        #region Properties

        private string strServiceID;
        public string ServiceID
        {
            get { return strServiceID; }
            set { strServiceID = value; }
        }

        private string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        private string strService;
        public string Service
        {
            get { return strService; }
            set { strService = value; }
        }

        /// <summary>
        /// PayOffOrder is kept as text; nothing here checks that it is a number or unique across
        /// services, and Refresh sets it to "0".
        /// </summary>
        private string strPayOffOrder;
        public string PayOffOrder
        {
            get { return strPayOffOrder; }
            set { strPayOffOrder = value; }
        }

        private string strIsBillable;
        public string IsBillable
        {
            get { return strIsBillable; }
            set
            {
                // For example, null or "  " stores "false", while "TRUE" is kept with its casing;
                // IsAvailable below behaves the same way.
                if (value == null || value.Trim().Length == 0)
                {
                    strIsBillable = "false";
                }
                else
                {
                    strIsBillable = value;
                }
            }
        }

        private string strIsAvailable;
        public string IsAvailable
        {
            get { return strIsAvailable; }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIsAvailable = "false";
                }
                else
                {
                    strIsAvailable = value;
                }
            }
        }

        private string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }


        private string strUserAltered;
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        private string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }
        #endregion Properties

        /// <summary>
        /// Resets all nine fields. IDs, PayOffOrder, UserAltered and FormMode get "0", Service
        /// becomes empty, both flags become "false", and DateAltered gets DateTime.MinValue's
        /// culture-formatted short date.
        /// </summary>
        public void Refresh()
        {
            strServiceID = "0";
            strCompanyID = "0";
            strService = string.Empty;
            strPayOffOrder = "0";
            strIsBillable = "false";
            strIsAvailable = "false";
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
