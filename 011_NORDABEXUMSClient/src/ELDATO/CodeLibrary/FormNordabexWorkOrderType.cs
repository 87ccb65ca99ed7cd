/*
 * Holds one work order type entry as strings: its ID, its name, and alteration date, user and form
 * mode. The properties store and return values without checks. Refresh resets all five fields: the
 * ID, user and mode to "0", the name to empty text and the date to the minimum date.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexWorkOrderType
    {
        #region Global Variables ---

        /// <summary>
        /// Fields are null on a new instance until Refresh or a setter assigns them.
        /// </summary>
        private string strWorkOrderTypeID;
        private string strWorkOrderType;

        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;

        #endregion 

        #region Properties ---

        public string WorkOrderTypeID
        {
            get
            {
                return strWorkOrderTypeID;
            }
            set
            {
                strWorkOrderTypeID = value;
            }
        }

        public string WorkOrderType
        {
            get
            {
                return strWorkOrderType;
            }
            set
            {
                strWorkOrderType = value;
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
            strWorkOrderTypeID = "0";
            strWorkOrderType = string.Empty;
            // DateTime.MinValue as short-date text, for example "1/1/0001" under en-US; the exact
            // text follows the current culture.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
