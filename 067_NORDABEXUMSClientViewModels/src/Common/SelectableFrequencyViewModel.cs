/*
 * Adds a bindable selection flag to a frequency wrapper so frequencies can be ticked in a list.
 * The flag lives only in this view model and is never written to the Frequency model. Identity,
 * display name and equality come unchanged from FrequencyViewModel.
 */
#region

using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models.Common;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class SelectableFrequencyViewModel : FrequencyViewModel, ISelectable
    {
        #region Private Fields
        private bool _IsSelected;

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
                if (_IsSelected == value)
                    return;

                _IsSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }
        #endregion

        #region Constructors
        public SelectableFrequencyViewModel(Frequency Frequency)
            : base(Frequency)
        {
        }
        #endregion
    }
}
