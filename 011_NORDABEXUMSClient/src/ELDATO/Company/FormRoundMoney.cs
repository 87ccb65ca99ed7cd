/*
 * Holds a rounding setting as three plain string properties that read null until set; Refresh puts
 * "0" in RoundMoneyID and FormMode and "0.0" in RoundMoney.
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormRoundMoney
    {
        #region Properties

        private string strRoundMoneyID;
        public string RoundMoneyID
        {
            get { return strRoundMoneyID; }
            set { strRoundMoneyID = value; }
        }

        /// <summary>
        /// Stored as text; nothing here parses or applies the rounding value.
        /// </summary>
        private string strRoundMoney;
        public string RoundMoney
        {
            get { return strRoundMoney; }
            set { strRoundMoney = value; }
        }

        private string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }
        #endregion Properties

        public void Refresh()
        {
            strRoundMoneyID = "0";
            strRoundMoney = "0.0";
            strFormMode = "0";
        }
    }
}
