/*
 * Shows information, warnings and errors, and asks yes/no or yes/no/cancel questions, each with an
 * optional title. The cancel variants report cancellation through an out flag alongside the
 * returned answer.
 */
namespace NORDABEX.UMS.Client.Services
{
  public interface IUmsMessageService
  {
    #region Methods

    void ShowInformation(string information);

    void ShowInformation(string information, string title);

    void ShowWarning(string warning);

    void ShowWarning(string warning, string title);

    void ShowError(string error);

    void ShowError(string error, string title);

    bool AskYesNoQuestion(string question);

    bool AskYesNoQuestion(string question, string title);

    bool AskYesNoCancelQuestion(string question, out bool cancel);

    bool AskYesNoCancelQuestion(string question, string title, out bool cancel);

    #endregion Methods
  }
}
