/*
 * Process controller contract that also exposes a BaseLimitOptionsViewModel for the process's
 * limit options.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Controllers
{
  public interface IUmsProcessLimitsController<T,V> : IUmsProcessController<T,V> where T: class, IUmsViewModel where V:IProcessBase
  {
    BaseLimitOptionsViewModel BaseLimitOptions { get; }
  }
}
