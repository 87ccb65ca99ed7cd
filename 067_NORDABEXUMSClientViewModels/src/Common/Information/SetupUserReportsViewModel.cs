/*
 * Holds a collection of user-report view models and the selected one, and derives
 * CreatedByOtherUser from the selection each time it changes. The flag is recomputed only in the
 * SelectedItem setter, so a value set directly lasts until the next selection change.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
    [System.Serializable]
    public class SetupUserReportsViewModel : ViewModelBase
    {
        #region Private Fields
        private UserReportViewModelCollection _list;
        private UserReportViewModel _selectedItem;
        private bool _isCreatedByOtherUser = false;
      
        #endregion

        #region Constructors

        public SetupUserReportsViewModel(UserReportViewModelCollection list)
        {
            _list = list;
        }

        /// <summary>
        /// Wraps any sequence of view models in a new collection before storing it.
        /// </summary>
        public SetupUserReportsViewModel(IEnumerable<UserReportViewModel> list)
            : this(new UserReportViewModelCollection(list))
        {

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// A missing list becomes an empty collection on first read. The empty view-model array
        /// picks the view-model constructor overload.
        /// </summary>
        public UserReportViewModelCollection UserReports
        {
            get
            {
                if (_list == null)
                {
                    _list = new UserReportViewModelCollection(new UserReportViewModel[0]);
                }
                return _list;
            }
        }

        public UserReportViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            // The != compares references, so a different instance with the same UserReportID
            // counts as a new selection and recomputes the flag.
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);

                    // True only when an item is selected and its UserAltered differs from
                    // AccessManager.UserIDNo. A null UserAltered compares unequal to any number
                    // and so yields true, while no selection yields false.
                    CreatedByOtherUser = SelectedItem != null && SelectedItem.UserAltered != AccessManager.UserIDNo;
                    this.OnPropertyChanged(() => CreatedByOtherUser);
                }
            }
        }

        public bool CreatedByOtherUser
        {
            get
            {
                return this._isCreatedByOtherUser;
            }
            set
            {
                if (this._isCreatedByOtherUser != value)
                {
                    this._isCreatedByOtherUser = value;
                    this.OnPropertyChanged(() => CreatedByOtherUser);
                }
            }
        }

        #endregion
    }
}
