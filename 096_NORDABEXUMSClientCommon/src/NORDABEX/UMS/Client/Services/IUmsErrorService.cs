/*
 * Builds error message text from a FacadeException, any exception, an ErrorType, or a message with
 * replacement parameters; every overload returns a string.
 */
using NORDABEX.UMS.ExceptionManager;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Services
{
  public interface IUmsErrorService
  {
    #region Methods

    string GetErrorMessage(FacadeException fex);

    string GetErrorMessage(System.Exception ex);

    string GetErrorMessage(System.Exception ex, ErrorType errorType);

    string GetErrorMessage(ErrorType errorType);

    string GetErrorMessage(string message, string[] replaceParams);

    #endregion Methods
  }
}
