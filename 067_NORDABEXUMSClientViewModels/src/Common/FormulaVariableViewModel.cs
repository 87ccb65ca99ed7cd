/*
 * Wraps a variable formula item for binding and pairs it with a VariableViewModel built once from
 * the model's Variable. The collection type is filled either with view models or with models
 * wrapped one by one through the factory passed to the base.
 */
using System;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Collections;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Common
{    
    [Serializable]
    public class FormulaVariableViewModel : FormulaItemViewModel<FormulaVariable>
    {
        VariableViewModel _variable;
        public FormulaVariableViewModel(FormulaVariable model) : base(model)
        {
            _variable = new VariableViewModel(model.Variable);
        }

        public VariableViewModel Variable
        {
            get
            {
                return _variable;
            }
            // Replacing the wrapper raises a change for Variable only and leaves the model's
            // Variable as it was.
            set
            {
                if(_variable != value)
                {
                    _variable = value;
                    OnPropertyChanged(() => Variable);
                }
            }
        }
    }

    [Serializable]
    public class FormulaVariableViewModelCollection : FormulaItemViewModelCollection<FormulaVariableViewModel, FormulaVariable>
    {
        public FormulaVariableViewModelCollection(IEnumerable<FormulaVariableViewModel> list) : base(list)
        {

        }
        public FormulaVariableViewModelCollection(IEnumerable<FormulaVariable> list) : base(list, p => new FormulaVariableViewModel(p))
        {

        }
    }    
}
