/*
 * Holds a list of formulas and the currently selected formula for a setup screen. The IEnumerable
 * overload wraps the items in a new FormulaViewModelCollection and passes it to the other
 * constructor. Both properties raise a change notification only on a real change.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [Serializable()]
    public class SetupFormulaViewModel : ViewModelBase
    {
        #region Fields

        FormulaViewModelCollection _formulas;
        FormulaViewModel _selectedItem;
        #endregion

        #region Constructors
        public SetupFormulaViewModel(FormulaViewModelCollection list)
            : base()
        {
            // The given collection reference is stored as is and may be null, in which case
            // Formulas also returns null until it is set.
            this._formulas = list;
        }

        public SetupFormulaViewModel(IEnumerable<FormulaViewModel> list)
            : this(new FormulaViewModelCollection(list))
        {
        }
        #endregion
        #region Properties
        public FormulaViewModelCollection Formulas
        {
            get
            {
                return _formulas;
            }
            set
            {
                if (_formulas != value)
                {
                    _formulas = value;
                    OnPropertyChanged(() => Formulas);
                }
            }
        }
        public FormulaViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // The selection is not checked against Formulas, so any FormulaViewModel or null
                // is accepted.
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
