using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI.Views;

namespace NORDABEX.UMS.Client.Controllers
{
  /// <summary>
  /// Lifecycle of a screen controller; the bool results report whether each step succeeded.
  /// </summary>
  public interface IUmsController
  {
    bool Initialize();

    bool HasChanges { get; }

    bool CanSave { get; }

    bool Save();

    bool Shutdown();

    bool Refresh();

    /// <summary>
    /// Clears the changed state without saving.
    /// </summary>
    void ResetHasChanges();

    /// <summary>
    /// For overriding the default IUmsMessageService, can implement or just return the global instance from UMSMessageService.Service
    /// </summary>
    IUmsMessageService MessageService { get; }

    /// <summary>
    /// For overriding the default IUmsErrorService, can implement or just return the global instance from UMSExceptionService.Service
    /// </summary>
    IUmsErrorService ErrorService { get; }

    IUmsView View { get; }
  }
}
