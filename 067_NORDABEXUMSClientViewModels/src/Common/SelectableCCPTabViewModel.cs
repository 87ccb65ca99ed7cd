/*
 * Represents a tab by a name fixed at construction and a bindable selection flag, with no model
 * behind it. DisplayName simply returns the tab name, so lists that show display names list tabs
 * by name.
 */
#region

using System.ComponentModel;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Interfaces;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Represents a selectable tab inside of a Code Collector/Publisher.
    /// </summary>
    public class SelectableCCPTabViewModel : ViewModelBase, IDataErrorInfo, INotifyPropertyChanged, 
                                                 ISelectable, IDisplayName
    {
        #region Private Fields
        private bool _IsSelected;
        private string _TabName;
        #endregion

        #region Constructors
        public SelectableCCPTabViewModel(string TabName)
        {
            _TabName = TabName;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the value specifying whether this rows selector control is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                // Setting the same value again returns before notifying, so re-selecting an
                // already selected tab raises no change.
                if (_IsSelected == value)
                    return;

                _IsSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }
        #endregion

        #region IDisplayName Members
        public string DisplayName
        {
            get { return TabName; }
        }
        #endregion

        public string TabName
        {
            // There is no setter, so a tab's name cannot change after construction and DisplayName
            // never needs a change notification.
            get { return _TabName; }
        }
    }
}
