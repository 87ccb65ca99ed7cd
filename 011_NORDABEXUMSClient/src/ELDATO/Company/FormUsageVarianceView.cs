/*
 * Holds one usage variance entry as strings. It stores a company ID, HI and LO values, and the ID
 * plus text of a revenue class, service, variance comparison and variance factor. It also holds
 * the variance ID, comparison months, alteration date and user, and form mode. Each property
 * stores and returns its field with no checks. Refresh sets the IDs, HI, LO, texts, mode,
 * comparison months and date, and its date is the current date and time rather than a short date.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormUsageVarianceView
    {
        #region Global ---

        /// <summary>
        /// A new instance holds null in every field until Refresh or a setter runs.
        /// </summary>
        private string strCompanyID;
        /// <summary>
        /// HI and LO are stored as text and reset to "0.0"; the setters do not compare them.
        /// </summary>
        private string strHI;
        private string strLO;
        /// <summary>
        /// Revenue class, service, comparison and factor each come as a text and an ID, and setting
        /// one leaves its partner unchanged.
        /// </summary>
        private string strRevenueClass;
        private string strRevenueClassID;
        private string strService;
        private string strServiceID;
        private string strVarianceComparison;
        private string strVarianceComparisonID;
        private string strVarianceFactor;
        private string strVarianceFactorID;
        /// <summary>
        /// VarianceID is this entry's own key and resets to "0" like the other IDs.
        /// </summary>
        private string strVarianceID;

        private string strFormMode;
        /// <summary>
        /// ComparisonMonths is whole-number text reset to "0".
        /// </summary>
        private string strComparisonMonths;

        private string strDateAltered;
        private string strUserAltered;
        #endregion 

        #region Properties ---

        public string CompanyID
        {
            get
            {
                return strCompanyID;
            }
            set
            {
                strCompanyID = value;
            }
        }

        public string HI
        {
            get
            {
                return strHI;
            }
            set
            {
                strHI = value;
            }
        }

        public string LO
        {
            get
            {
                return strLO;
            }
            set
            {
                strLO = value;
            }
        }

        public string RevenueClass
        {
            get
            {
                return strRevenueClass;
            }
            set
            {
                strRevenueClass = value;
            }
        }

        public string RevenueClassID
        {
            get
            {
                return strRevenueClassID;
            }
            set
            {
                strRevenueClassID = value;
            }
        }

        public string Service
        {
            get
            {
                return strService;
            }
            set
            {
                strService = value;
            }
        }

        public string ServiceID
        {
            get
            {
                return strServiceID;
            }
            set
            {
                strServiceID = value;
            }
        }

        public string VarianceComparison
        {
            get
            {
                return strVarianceComparison;
            }
            set
            {
                strVarianceComparison = value;
            }
        }

        public string VarianceComparisonID
        {
            get
            {
                return strVarianceComparisonID;
            }
            set
            {
                strVarianceComparisonID = value;
            }
        }

        public string VarianceFactor
        {
            get
            {
                return strVarianceFactor;
            }
            set
            {
                strVarianceFactor = value;
            }
        }

        public string VarianceFactorID
        {
            get
            {
                return strVarianceFactorID;
            }
            set
            {
                strVarianceFactorID = value;
            }
        }

        public string VarianceID
        {
            get
            {
                return strVarianceID;
            }
            set
            {
                strVarianceID = value;
            }
        }

        public string ComparisonMonths
        {
            get
            {
                return strComparisonMonths;
            }
            set
            {
                strComparisonMonths = value;
            }
        }

        public string DateAltered
        {
            get
            {
                return strDateAltered;
            }
            set
            {
                strDateAltered = value;
            }
        }

        public string UserAltered
        {
            get
            {
                return strUserAltered;
            }
            set
            {
                strUserAltered = value;
            }
        }

        public string FormMode
        {
            get
            {
                return strFormMode;
            }
            set
            {
                strFormMode = value;
            }
        }

        #endregion 


        public void Refresh()
        {
            strCompanyID = "0";
            // HI and LO use "0.0" while IDs use "0", the same split between decimal and
            // whole-number text seen in the other form classes.
            strHI = "0.0";
            strLO = "0.0";
            // Each text partner resets to empty while its ID resets to "0".
            strRevenueClass = string.Empty;
            strRevenueClassID = "0";
            strService = string.Empty;
            strServiceID = "0";
            strVarianceComparison = string.Empty;
            strVarianceComparisonID = "0";
            strVarianceFactor = string.Empty;
            strVarianceFactorID = "0";
            strVarianceID = "0";

            strFormMode = "0";
            strComparisonMonths = "0";

            // DateTime.Now.ToString() uses the current culture's general pattern, which includes
            // the time. The stored text is therefore the date followed by hours, minutes and
            // seconds, longer than the short dates other classes store, and it changes with every
            // reset.
            strDateAltered = DateTime.Now.ToString();
        }
    }
}
