/*
 * Controller contract that adds a typed ViewModel to IUmsController.
 */
namespace NORDABEX.UMS.Client.Controllers
{
  public interface IUmsController<T> : IUmsController where T : class
  {
    #region Properties

    T ViewModel { get; }

    #endregion Properties
  }
}
