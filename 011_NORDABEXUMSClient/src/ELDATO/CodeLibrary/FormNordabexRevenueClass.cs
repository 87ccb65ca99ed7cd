/*
 * Holds an ID, a name, and audit and mode values as strings. All five fields are declared together
 * at the top, and every property reads and writes its field directly.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexRevenueClass
    {
        string strRevenueClassID;
        string strRevenueClass;
        string strFormMode;
        string strDateAltered;
        string strUserAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }
        public string RevenueClassID
        {
            get { return strRevenueClassID; }
            set { strRevenueClassID = value; }
        }
        public string RevenueClass
        {
            get { return strRevenueClass; }
            set { strRevenueClass = value; }
        }
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }
        /// <summary>
        /// Resets only the ID, the name, FormMode and DateAltered. UserAltered keeps whatever it
        /// last held, which is null on a new instance.
        /// </summary>
        public void Refresh()
        {
            strRevenueClassID = "0";
            strRevenueClass = string.Empty;
            strFormMode = "0";
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
        }
    }
}
