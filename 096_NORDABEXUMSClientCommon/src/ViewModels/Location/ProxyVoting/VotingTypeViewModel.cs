/*
 * Holds one voting type for the voting list, built by PrePopulate from a server row; VotingTypeID
 * chooses the report and filters its data, while VotingTypeDesc is the text shown to the user.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
    public class VotingTypeViewModel : ViewModelBase
    {
        private Int32 _VotingTypeID;
        public Int32 VotingTypeID
        {
            get { return _VotingTypeID; }
            set
            {
                // Notifies only when the value really changes.
                if (_VotingTypeID != value)
                {
                    _VotingTypeID = value;
                    OnPropertyChanged(() => VotingTypeID);
                }
            }
        }

        private String _VotingTypeDesc;
        public String VotingTypeDesc
        {
            get { return _VotingTypeDesc; }
            set
            {
                if (_VotingTypeDesc != value)
                {
                    _VotingTypeDesc = value;
                    OnPropertyChanged(() => VotingTypeDesc);
                }
            }
        }

    }
}
