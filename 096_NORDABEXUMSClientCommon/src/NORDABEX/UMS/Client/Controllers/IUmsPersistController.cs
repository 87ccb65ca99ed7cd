/*
 * Controller contract for view models that exposes persist, persist-and-unload and unload commands
 * as DelegateCommand instances.
 */
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Controllers
{
  public interface IUmsPersistController<T> : IUmsController<T> where T : class, IUmsViewModel
  {
    #region Properties

    DelegateCommand PersistCommand { get; }

    DelegateCommand PersistAndUnloadCommand { get; }

    DelegateCommand UnloadCommand { get; }

    #endregion Properties
  }
}
