/*
 * Holds a list of variables and the currently selected variable for a setup screen. The
 * IEnumerable overload wraps the items in a new VariableViewModelCollection and passes it to the
 * other constructor. The list is fixed after construction, and only the selection can change and
 * notify.
 */
using System.Collections.Generic;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
   public class SetupVariablesViewModel : ViewModelBase
    {
        #region Fields

        VariableViewModelCollection _listVariables;
        VariableViewModel _selectedItem;
        #endregion

        #region Constructors
        public SetupVariablesViewModel(VariableViewModelCollection list)
            : base()
        {
            // A null list is allowed here because the Variables getter replaces it on first read.
            this._listVariables = list;
        }

        public SetupVariablesViewModel(IEnumerable<VariableViewModel> list)
            : this(new VariableViewModelCollection(list))
        {
        }
        #endregion
        #region Properties

        /// <summary>
        /// Read-only with no change notification, so a different list needs a new instance of this
        /// view model.
        /// </summary>
        public VariableViewModelCollection Variables
        {
            get
            {
                // Lazily substitutes an empty collection, so Variables never returns null even
                // when the constructor received null.
                if (_listVariables == null)
                {
                    _listVariables = new VariableViewModelCollection(new VariableViewModel[0]);
                }
                return _listVariables;
            }
        }
        public VariableViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }
        #endregion
    }
}
