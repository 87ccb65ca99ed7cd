/*
 * Declares a WCF service contract with one operation, SplitUsage, which takes three integers and
 * returns a collection of UsageSplitterResult records.
 */
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared.Models;
using System.ServiceModel;

namespace UsageSplitterCommon
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("usagesplitter")]
	[ExceptionMarshallingBehavior()]
	public interface IUsageSplitter
	{
		/// <summary>
		/// OperationContract makes this method callable by WCF clients.
		/// </summary>
		[OperationContract]
		ModelCollection<UsageSplitterResult> SplitUsage(int companyId, int maxUsagePeriodDays, int userAltered);
	}
}
