/*
 * WCF service contract with one operation that returns gas sales adjustment data for a date range,
 * shaped by caller-supplied limit options and ordering.
 */
using System;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;

namespace NORDABEX.UMS.GlGasSalesAdjustmentCommon
{
   
    #region Service Contract

    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("GlGasSalesAdjustment")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IGlGasSalesAdjustment
    {
        /// <summary>
        /// The date range and the limit and ordering arguments are passed through as given, and
        /// their meaning is left to the implementing service.
        /// </summary>
        [OperationContract]
        GlGasSalesAdjustmentData GetData(
								string limitOptionsXml,
								string orderBy,
			                    int limitOption,
			                    DateTime fromDate,
								DateTime toDate);
    }
    #endregion
}
