/*
 * Connection-details configuration exposing a settable data table and read-only form title.
 */
using System.Data;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.PropMgmtInterface
{
    public interface IConnDetailsConfig
    {
        DataTable DataSource { get; set; }

	    string FormTitle { get; }
    }
}
