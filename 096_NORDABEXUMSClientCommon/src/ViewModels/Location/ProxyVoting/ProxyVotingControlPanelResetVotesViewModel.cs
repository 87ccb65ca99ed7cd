/*
 * Backs the reset-votes page of the proxy voting control panel. After a Yes/No confirmation, its
 * single command asks the remote location service to reset proxy votes for the current company,
 * passing the current user. Success and errors are reported in message boxes owned by Owner.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.Windows.Forms;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
    public class ProxyVotingControlPanelResetVotesViewModel : ProxyVotingControlPanelPageViewModelBase
    {
        public IWin32Window Owner { get; set; }
        private DelegateCommand _ResetVotesCommand;
        public System.Windows.Input.ICommand ResetVotesCommand { get { return _ResetVotesCommand; } }

        #region Constructors

        public ProxyVotingControlPanelResetVotesViewModel()
        {
            _ResetVotesCommand = new DelegateCommand(DoResetVotesCommand, CanDoResetVotesCommand);
        }
        #endregion
        /// <summary>
        /// Answering No does nothing. Facade errors are shown with their own message, and other
        /// exceptions are formatted as Logic errors; neither is rethrown.
        /// </summary>
        public void DoResetVotesCommand()
        {
            if (MessageBox.Show(Owner, Globalization.GetMessage(ClientExceptionName.ResetProxyVotes), "Confirm Proxy Vote Reset", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    RemoteObjects.Invoke((ILocation r) => r.ResetProxyVotes(AccessManager.CompanyID, AccessManager.UserIDNo));
                    MessageBox.Show(Owner, "Proxy votes have been reset.", "Reset Votes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (FacadeException FEx)
                {
                    MessageBox.Show(Owner, FEx.Message, "Reset Votes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Owner, CustomMessage.Get(Ex, ErrorType.Logic), "Reset Votes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Always true, so the command is never disabled.
        /// </summary>
        public bool CanDoResetVotesCommand()
        {
            return true;
        }
    }
}
