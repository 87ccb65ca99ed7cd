/*
 * Declares a WCF service contract, exposed under the path "ttech", with two operations: one
 * returns a byte array built from a URL, credentials and a date range, the other returns a string
 * array.
 */
using System;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;

namespace NORDABEX.UMS.TTechCommon
{
    [WcfServicePath("ttech")]
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface ITTech
    {
        /// <summary>
        /// The credentials and both range dates are passed as separate parameters on each call.
        /// </summary>
        [OperationContract]
        byte[] GenerateTTechData(string url, string username, string password, DateTime fromDate, DateTime toDate);

        [OperationContract]
        string[] GetTTechSettings();
    }
}
