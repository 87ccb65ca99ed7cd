/*
 * Builds the proxy-voting control panel as a wizard form whose pages are chosen by the current
 * user's permissions. The constructor reads three permission levels, creates one page view model
 * for each of print ballots, voting list and reset votes, and registers a page only when its level
 * is high enough. A visibility flag records each registration decision, and GetDefaultGroupType
 * reads those flags to pick the page shown first. GetGroupTypes and GetFormText supply the base
 * class with the page keys and the form title.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
using System.Collections.Generic;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using System.Linq;
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
    /// <summary>
    /// Keys for the panel's pages; None is the zero value and GetGroupTypes leaves it out, so only
    /// the other three become page types.
    /// </summary>
    public enum ProxyVotingPageType
    {
        [FieldText(" ")]
        None = 0,
        [FieldText("PrintBallots")]
        PrintBallots = 1,
        [FieldText("VotingList")]
        VotingList = 2,
        [FieldText("ResetVotes")]
        ResetVotes = 3
    }

    public class ProxyVotingControlPanelViewModel : FrameWizardFormViewModelBase<ProxyVotingPageType>
    {
        /// <summary>
        /// All three pages are created once in the constructor whatever the permissions, so
        /// building the voting-list page already loads its options from the server even when it is
        /// not registered.
        /// </summary>
        private readonly ProxyVotingControlPanelPrintBallotsViewModel ProxyVotingControlPanelPrintBallotsViewModel;
        private readonly ProxyVotingControlPanelVotingListViewModel ProxyVotingControlPanelVotingListViewModel;
        private readonly ProxyVotingControlPanelResetVotesViewModel ProxyVotingControlPanelResetVotesViewModel;

        /// <summary>
        /// Read once in the constructor and not updated afterwards, so a change of rights shows
        /// only in a newly created panel.
        /// </summary>
        private AccessPermission ResetVotesPermissionLevel;
        private AccessPermission PrintBallotsPermissionLevel;
        private AccessPermission VotingListPermissionLevel;

        /// <summary>
        /// Each visibility flag notifies only on a real change and is set in the constructor to
        /// match whether its page was registered.
        /// </summary>
        private bool _IsResetVotesVisible;
        public bool IsResetVotesVisible
        {
            get { return _IsResetVotesVisible; }
            set
            {
                if (_IsResetVotesVisible != value)
                {
                    _IsResetVotesVisible = value;
                    OnPropertyChanged(() => IsResetVotesVisible);
                }
            }
        }

        private bool _IsPrintBallotsVisible;
        public bool IsPrintBallotsVisible
        {
            get { return _IsPrintBallotsVisible; }
            set
            {
                if (_IsPrintBallotsVisible != value)
                {
                    _IsPrintBallotsVisible = value;
                    OnPropertyChanged(() => IsPrintBallotsVisible);
                }
            }
        }
        private bool _IsVotingListVisible;
        public bool IsVotingListVisible
        {
            get { return _IsVotingListVisible; }
            set
            {
                if (_IsVotingListVisible != value)
                {
                    _IsVotingListVisible = value;
                    OnPropertyChanged(() => IsVotingListVisible);
                }
            }
        }

        public ProxyVotingControlPanelViewModel()
        {
            ResetVotesPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.Location_ProxyVoting_ResetVotes);
            PrintBallotsPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.Location_ProxyVoting_PrintBallots);
            VotingListPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.Location_ProxyVoting_VotingList);

            ProxyVotingControlPanelPrintBallotsViewModel = new ProxyVotingControlPanelPrintBallotsViewModel();
            ProxyVotingControlPanelVotingListViewModel = new ProxyVotingControlPanelVotingListViewModel();
            ProxyVotingControlPanelResetVotesViewModel = new ProxyVotingControlPanelResetVotesViewModel();

            // Levels are compared as ordered enum values: a user at AccessLevel_5 passes the
            // AccessLevel_1 checks for printing and the list but fails the AccessLevel_7 check for
            // resetting.
            if (PrintBallotsPermissionLevel >= AccessPermission.AccessLevel_1)
            {
                RegisterGroup(ProxyVotingPageType.PrintBallots, ProxyVotingControlPanelPrintBallotsViewModel);
                IsPrintBallotsVisible = true;
            }
            else
            {
                IsPrintBallotsVisible = false;
            }

            if (VotingListPermissionLevel >= AccessPermission.AccessLevel_1)
            {
                RegisterGroup(ProxyVotingPageType.VotingList, ProxyVotingControlPanelVotingListViewModel);
                IsVotingListVisible = true;
            }
            else
            {
                IsVotingListVisible = false;
            } 

            // Resetting votes needs AccessLevel_7 or above, a higher level than the other two
            // pages.
            if (ResetVotesPermissionLevel >= AccessPermission.AccessLevel_7)
            {
                RegisterGroup(ProxyVotingPageType.ResetVotes, ProxyVotingControlPanelResetVotesViewModel);
                IsResetVotesVisible = true;
            }
            else
            {
                IsResetVotesVisible = false;
            }
        }

        /// <summary>
        /// Picks the first visible page in the order print ballots, voting list; when neither is
        /// visible it returns ResetVotes without checking its flag.
        /// </summary>
        protected override ProxyVotingPageType GetDefaultGroupType()
        {
            if (IsPrintBallotsVisible == true)
            {
                return ProxyVotingPageType.PrintBallots;
            }
            else if (IsVotingListVisible == true)
            {
                return ProxyVotingPageType.VotingList;
            }
            else
            {
                return ProxyVotingPageType.ResetVotes;
            }
        }

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("ProxyVotingControlPanel");
        }

        /// <summary>
        /// Yields PrintBallots, VotingList and ResetVotes in declaration order, including pages
        /// that were not registered for this user.
        /// </summary>
        protected override IEnumerable<ProxyVotingPageType> GetGroupTypes()
        {
            return Enum.GetValues(typeof(ProxyVotingPageType)).Cast<ProxyVotingPageType>().Where(o => o != ProxyVotingPageType.None).ToArray();
        }
    }
}
