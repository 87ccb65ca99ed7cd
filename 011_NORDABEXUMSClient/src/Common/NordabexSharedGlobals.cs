using System.Data;

namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Values the client shares across its forms: Constants is the data set the company user access
    /// rights dialog reads, with the tables Company, Permission, Group and Constant.
    /// </summary>
    public static class NordabexSharedGlobals
    {
        public static DataSet Constants { get; set; }
    }
}
