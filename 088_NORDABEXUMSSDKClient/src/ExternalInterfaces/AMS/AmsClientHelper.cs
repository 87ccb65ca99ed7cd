/*
 * Opens the AMS processing dialog and turns the error rows it leaves behind into AmsError models,
 * and adds a flag check for provider capabilities. ProcessAMS runs the dialog and passes its error
 * table to ConvertAmsErrors, so callers get a model collection instead of a DataTable.
 */
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS
{
    public static class AmsClientHelper
    {
        public static ModelCollection<AmsError> ProcessAMS(IWin32Window owner, object inObj, AMSType enmAMSType,
            AMSExportType enmExportType, bool markAsPrinted)
        {
            // inObj reaches the form only if it is a string; any other type arrives as null.
            using (var form = new AMSProcess(inObj as string, enmAMSType, enmExportType, markAsPrinted))
            {
                form.ShowDialog(owner);
                return ConvertAmsErrors(form.dtbErrorRecs);
            }
        }

        public static bool HasCapabilities(this AmsProviderCapabilities available, AmsProviderCapabilities required)
        {
            // Every required bit must be set. With available A|B, required A gives true and
            // required A|C gives false. A zero requirement is always met.
            return (available & required) == required;
        }

        public static ModelCollection<AmsError> ConvertAmsErrors(DataTable errorTable)
        {
            var errors = new ModelCollection<AmsError>();
            if (errorTable != null)
            {
                foreach (DataRow dr in errorTable.Rows)
                {
                    errors.Add(new AmsError
                    {
                        AccountNo = dr["AccountNo"].ToString(),
                        LocationNo = dr["LocationNo"].ToString(),
                        PhoneNo = dr["PhoneNo"].ToString(),
                        ErrorMessage = dr["ErrorMessage"].ToString(),
                        ErrorCode = dr["ErrorCode"].ToString()
                    });
                }
            }
            return errors;
        }
    }
}
