/*
 * A static façade over MessageService. Each group of overloads ends in one full overload that
 * constructs a new MessageService for the given owner window and forwards a single call to it, so
 * no dialog state is kept between calls. The shorter overloads only fill in a null owner or a null
 * title before chaining to that full overload. Overloads whose first parameter is a Window are
 * extension methods, so a caller can write window.ShowError(text). The yes/no/cancel variants
 * return the answer as a bool and report cancellation through an out parameter.
 */
using System.Windows;
using Nordabex.Ums.Deployment.Shared.Services;

namespace Nordabex.Ums.Deployment.Shared.Factories
{
    public static class MessageServiceFactory
    {
        #region INFORMATION

        /// <summary>
        /// The null must be cast to Window because a bare null would be ambiguous between the
        /// (Window, string) and (string, string) overloads. With the cast the call chains to the
        /// owner overload with a null title.
        /// </summary>
        public static void ShowInformation(string information) => ShowInformation((Window)null, information);

        public static void ShowInformation(this Window owner, string information) => ShowInformation(owner, information, null);

        /// <summary>
        /// There is only one three-argument overload, so a bare null here unambiguously becomes the
        /// owner.
        /// </summary>
        public static void ShowInformation(string information, string title) => ShowInformation(null, information, title);

        public static void ShowInformation(this Window owner, string information, string title)
        {
            var service = new MessageService(owner);
            service.ShowInformation(information, title);
        }

        #endregion

        #region WARNING

        /// <summary>
        /// The cast to Window has the same purpose as in ShowInformation: it avoids ambiguity with
        /// the (string, string) overload.
        /// </summary>
        public static void ShowWarning(string warning) => ShowWarning((Window)null, warning);

        public static void ShowWarning(this Window owner, string warning) => ShowWarning(owner, warning, null);

        public static void ShowWarning(string warning, string title) => ShowWarning(null, warning, title);

        public static void ShowWarning(this Window owner, string warning, string title)
        {
            var service = new MessageService(owner);
            service.ShowWarning(warning, title);
        }

        #endregion

        #region ERROR

        /// <summary>
        /// The cast to Window chooses the owner overload over the message-and-title overload.
        /// </summary>
        public static void ShowError(string error) => ShowError((Window)null, error);

        public static void ShowError(this Window owner, string error) => ShowError(owner, error, null);

        public static void ShowError(string error, string title) => ShowError(null, error, title);

        public static void ShowError(this Window owner, string error, string title)
        {
            var service = new MessageService(owner);
            service.ShowError(error, title);
        }

        #endregion

        #region YES/NO

        /// <summary>
        /// Returns whatever the full overload returns; its meaning comes from
        /// MessageService.AskYesNoQuestion.
        /// </summary>
        public static bool AskYesNoQuestion(string question) => AskYesNoQuestion((Window)null, question);

        public static bool AskYesNoQuestion(this Window owner, string question) => AskYesNoQuestion(owner, question, null);

        public static bool AskYesNoQuestion(string question, string title) => AskYesNoQuestion(null, question, title);

        public static bool AskYesNoQuestion(this Window owner, string question, string title)
        {
            var service = new MessageService(owner);
            return service.AskYesNoQuestion(question, title);
        }

        #endregion

        #region YES/NO/CANCEL

        /// <summary>
        /// The out parameter is passed straight through every overload, so cancel always comes from
        /// the one MessageService call at the end.
        /// </summary>
        public static bool AskYesNoCancelQuestion(string question, out bool cancel) => AskYesNoCancelQuestion((Window)null, question, out cancel);

        public static bool AskYesNoCancelQuestion(this Window owner, string question, out bool cancel) => AskYesNoCancelQuestion(owner, question, null, out cancel);

        public static bool AskYesNoCancelQuestion(string question, string title, out bool cancel) => AskYesNoCancelQuestion(null, question, title, out cancel);

        /// <summary>
        /// The bool result and the cancel flag both come unchanged from MessageService; how they
        /// combine for each button is decided there.
        /// </summary>
        public static bool AskYesNoCancelQuestion(this Window owner, string question, string title, out bool cancel)
        {
            var service = new MessageService(owner);
            return service.AskYesNoCancelQuestion(question, title, out cancel);
        }

        #endregion

        #region CONFIRMATION

        /// <summary>
        /// The confirmation and plain-message groups have no overload that takes an owner without a
        /// title, so a caller who needs an owner must use the four-argument extension form.
        /// </summary>
        public static bool ShowConfirmationMessage(MessageType type, string message) => ShowConfirmationMessage(type, message, null);

        public static bool ShowConfirmationMessage(MessageType type, string message, string title) => ShowConfirmationMessage(null, type, message, title);

        /// <summary>
        /// Returns the answer from MessageService.ShowConfirmationMessage unchanged.
        /// </summary>
        public static bool ShowConfirmationMessage(this Window owner, MessageType type, string message, string title)
        {
            var service = new MessageService(owner);
            return service.ShowConfirmationMessage(type, message, title);
        }

        #endregion

        #region SHOW_DIALOG

        public static void ShowMessage(MessageType type, string message) => ShowMessage(type, message, null);

        public static void ShowMessage(MessageType type, string message, string title) => ShowMessage(null, type, message, title);

        /// <summary>
        /// The message type is forwarded unchanged, so MessageService decides what each type looks
        /// like.
        /// </summary>
        public static void ShowMessage(this Window owner, MessageType type, string message, string title)
        {
            var service = new MessageService(owner);
            service.ShowMessage(type, message, title);
        }

        #endregion
    }
}
