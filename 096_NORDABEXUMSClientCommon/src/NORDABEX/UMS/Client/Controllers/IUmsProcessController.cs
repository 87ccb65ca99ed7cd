/*
 * Controller contract tied to a process type V, exposing process and unload commands.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Controllers
{
  public interface IUmsProcessController<T,V> : IUmsController<T> where T: class, IUmsViewModel where V : IProcessBase
  {
    DelegateCommand ProcessCommand { get; }

    DelegateCommand UnloadCommand { get; }
  }
}
