/*
 * Holds RoundMoneyID, RoundMoney and FormMode as strings, with no check on what the setters
 * receive.
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormNordabexRoundMoney
  {
    private string strRoundMoneyID;
    public string RoundMoneyID
    {
      get
      {
        return strRoundMoneyID;
      }
      set
      {
        strRoundMoneyID = value;
      }
    }
    private string strRoundMoney;
    public string RoundMoney
    {
      get
      {
        return strRoundMoney;
      }
      set
      {
        strRoundMoney = value;
      }
    }
    private string strFormMode;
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

    /// <summary>
    /// RoundMoney resets to "0.0" rather than to empty text, so it reads as a decimal-style value
    /// after a reset.
    /// </summary>
    public void Refresh()
    {
      strRoundMoneyID = "0";
      strRoundMoney = "0.0";
      strFormMode = "0";
    }
  }
}
