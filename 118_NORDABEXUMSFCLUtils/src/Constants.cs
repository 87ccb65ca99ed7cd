/*
 * Holds shared strings naming a database stored procedure and a parameter.
 */
namespace NORDABEX.UMS.FCL.Utils
{
  public partial class Constants
  {
    /// <summary>
    /// Private constructor stops code outside the class from creating instances.
    /// </summary>
    private Constants() { }

    public static string PAR_INP_USEREMAIL = "@i_UserEmail";
    
    public static string SP_CUSIP_GETSERVICEBYNAME_RD = "[dbo].[cusip_GetServiceByName_rd]";
  }
}
