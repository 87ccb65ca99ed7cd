using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Common.TapFeeModule
{
    /// <summary>
    /// The tap fee edit and report contracts as one, on the same "tapfee" service path, so one
    /// endpoint serves the client's TapFee2Factory for both.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath(TapFeeConstants.ServicePath)]
    public interface ITapFee2 : ITapFee, ITapFeeReport
    {
    }
}
