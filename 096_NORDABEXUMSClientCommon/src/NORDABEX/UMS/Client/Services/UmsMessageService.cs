using System;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;

namespace NORDABEX.UMS.Client.Services
{
    /// <summary>
    /// Represents a service for displaying a simple pop up message box dialog with various kinds of information.
    /// </summary>
    /// <remarks>
    /// This dialog and all dialogs created and displayed by this service are modal.
    /// This class cannot be inherited.
    /// </remarks>
    public sealed class UmsMessageService : IUmsMessageService
    {
        #region Fields

        /// <summary>
        /// Stays null when the parameterless constructor is used; Owner and GetCaption check for
        /// this before using it.
        /// </summary>
        private readonly WeakReference _weak;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="UmsMessageService"/> class.
        /// </summary>
        public UmsMessageService() { }

        /// <summary>
        /// Initializes an instance of the <see cref="UmsMessageService"/> class.
        /// </summary>
        /// <param name="owner">
        /// The window that owns any created dialog.
        /// Use <c>null</c> to indicate no owner.
        /// </param>
        public UmsMessageService(IWin32Window owner)
        {
            _weak = new WeakReference(owner);
        }

        #endregion

        #region Methods

        #region IUmsMessageService Members

        /// <summary>
        /// Displays information message as message box.
        /// </summary>
        /// <param name="information">
        /// The information message.
        /// </param>
        public void ShowInformation(string information)
        {
            ShowInformation(information, null);
        }

        /// <summary>
        /// Displays information message as message box.
        /// </summary>
        /// <param name="information">
        /// The information message.
        /// </param>
        /// <param name="title">
        /// The text to be displayed in the title bar of the message box.
        /// </param>
        public void ShowInformation(string information, string title)
        {
            ShowMessage(Owner, information, GetCaption(title), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Displays warning message as message box.
        /// </summary>
        /// <param name="warning">
        /// The warning message.
        /// </param>
        public void ShowWarning(string warning)
        {
            ShowWarning(warning, null);
        }

        /// <summary>
        /// Displays warning message as message box.
        /// </summary>
        /// <param name="warning">
        /// The warning message.
        /// </param>
        /// <param name="title">
        /// The text to be displayed in the title bar of the message box.
        /// </param>
        public void ShowWarning(string warning, string title)
        {
            ShowMessage(Owner, warning, GetCaption(title), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Displays error message as message box.
        /// </summary>
        /// <param name="error">
        /// The error message.
        /// </param>
        public void ShowError(string error)
        {
            ShowError(error, null);
        }

        /// <summary>
        /// Displays error message as message box.
        /// </summary>
        /// <param name="error">
        /// The error message.
        /// </param>
        /// <param name="title">
        /// The text to be displayed in the title bar of the message box.
        /// </param>
        public void ShowError(string error, string title)
        {
            ShowMessage(Owner, error, GetCaption(title), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Displays a question-and-answer message as message box, and asks for yes/no answer.
        /// </summary>
        /// <param name="question">
        /// The question message.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> for "yes"; <c>false</c> for "no".
        /// </returns>
        public bool AskYesNoQuestion(string question)
        {
            return AskYesNoQuestion(question, null);
        }

        /// <summary>
        /// Displays a question-and-answer message as message box, and asks for yes/no answer.
        /// </summary>
        /// <param name="question">
        /// The question message.
        /// </param>
        /// <param name="title">
        /// The text to be displayed in the title bar of the message box.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> for "yes"; <c>false</c> for "no".
        /// </returns>
        public bool AskYesNoQuestion(string question, string title)
        {
            return ShowMessage(Owner, question, GetCaption(title), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                   == DialogResult.Yes;
        }

        /// <summary>
        /// Displays a question-and-answer message as message box, and asks for yes/no/cancel answer.
        /// </summary>
        /// <param name="question">
        /// The question message.
        /// </param>
        /// <param name="cancel">
        /// Returned value indicates whether user canceled the dialog.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> for "yes"; <c>false</c> for "no".
        /// </returns>
        public bool AskYesNoCancelQuestion(string question, out bool cancel)
        {
            return AskYesNoCancelQuestion(question, null, out cancel);
        }

        /// <summary>
        /// Displays a question-and-answer message as message box, and asks for yes/no/cancel answer.
        /// </summary>
        /// <param name="question">
        /// The question message.
        /// </param>
        /// <param name="title">
        /// The text to be displayed in the title bar of the message box.
        /// </param>
        /// <param name="cancel">
        /// Returned value indicates whether user canceled the dialog.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> for "yes"; <c>false</c> for "no".
        /// </returns>
        public bool AskYesNoCancelQuestion(string question, string title, out bool cancel)
        {
            cancel = false;
            // Closing the dialog or pressing Cancel sets cancel and returns false, the same return
            // value as No.
            var answer = ShowMessage(Owner, question, GetCaption(title), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel) cancel = true;
            return answer == DialogResult.Yes;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// An explicit caption wins; otherwise the owner's text is used, and an empty string when
        /// there is no live owner.
        /// </summary>
        private string GetCaption(string caption)
        {
            // Runs through SyncInvoke because reading a control's Text may have to happen on its
            // UI thread.
            return ThreadingHelper.SyncInvoke(() =>
            {
                if (!String.IsNullOrEmpty(caption)) return caption;

                if (_weak == null) return String.Empty;

                if (_weak.IsAlive && _weak.Target is Control) return ((Control)_weak.Target).Text;

                if (_weak.IsAlive && _weak.Target is IUmsViewPresenter)
                {
                    var viewPresenter = _weak.Target as IUmsViewPresenter;
                    if (viewPresenter != null) return viewPresenter.Text;
                }

                return String.Empty;
            });
        }

        private IWin32Window Owner
        {
            get
            {
                // With no owner set, or a collected one, the box is shown unowned.
                if (this._weak == null) return null;
                if (_weak.IsAlive) return _weak.Target as IWin32Window;
                else return null;
            }
        }

        private static DialogResult ShowMessage(IWin32Window owner, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMessage(owner, message, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        private static DialogResult ShowMessage(IWin32Window owner, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // The message box is shown through SyncInvoke so callers on worker threads still get a
            // modal result.
            return ThreadingHelper.SyncInvoke(() => MessageBox.Show(owner, message, caption, buttons, icon, defaultButton));
        }

        #endregion

        #endregion
    }
}
