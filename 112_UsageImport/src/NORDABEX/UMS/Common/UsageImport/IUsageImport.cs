/*
 * Declares the WCF service contract for usage import. It reads a meter's dial count, writes a
 * usage override for a meter, and returns a company's overrides as a DataTable. The hosting path
 * comes from a shared constant.
 */
using System;
using System.Data;
using System.ServiceModel;

using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Common.UsageImport
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath(UsageImportModuleConstants.ServicePath)]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IUsageImport
    {
        [OperationContract]
        Int32 GetNumDialsOnMeter(string meterSerialNumber, int companyId);

        [OperationContract]
        void UpdateUsageOverride(double usageOverrideAmount, string meterSerialNumber, int companyID, int userAltered);

        [OperationContract()]
        DataTable GetUsageOverrides(int CompanyID);
    }

    public static class UsageImportModuleConstants
    {
        /// <summary>
        /// Used as the service path by the WcfServicePath attribute on the contract above.
        /// </summary>
        public const string ServicePath = "usageimport";
    }
}
