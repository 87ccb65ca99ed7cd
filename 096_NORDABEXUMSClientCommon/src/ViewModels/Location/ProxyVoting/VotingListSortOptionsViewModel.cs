/*
 * Holds one sort choice for the voting list, built by PrePopulate from a server row: SortOptionID
 * is sent with the report request and SortOptionDesc is what the user sees, also copied into the
 * report's sort table.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
    public class VotingListSortOptionsViewModel : ViewModelBase
    {
        private Int32 _SortOptionID;
        public Int32 SortOptionID
        {
            get { return _SortOptionID; }
            set
            {
                // Notifies only when the value really changes.
                if (_SortOptionID != value)
                {
                    _SortOptionID = value;
                    OnPropertyChanged(() => SortOptionID);
                }
            }
        }

        private String _SortOptionDesc;
        public String SortOptionDesc
        {
            get { return _SortOptionDesc; }
            set
            {
                if (_SortOptionDesc != value)
                {
                    _SortOptionDesc = value;
                    OnPropertyChanged(() => SortOptionDesc);
                }
            }
        }
    }
}
