/*
 * Wraps a formula operator for binding, passing its numeric ID straight through to the model with
 * change notification. It also supplies an observable collection that can be built from operator
 * view models or directly from operator models.
 */
using System;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common
{    
    [Serializable]
    public class FormulaOperatorViewModel : DescriptionBaseViewModel<FormulaOperator>
    {
        public FormulaOperatorViewModel(FormulaOperator model) : base(model)
        {
        }

        public int FormulaOperatorID
        {
            get
            {
                return Model.FormulaOperatorID;

            }
            // The model is written and the change raised only when the value differs.
            set
            {
                if (Model.FormulaOperatorID != value)
                {
                    Model.FormulaOperatorID = value;
                    OnPropertyChanged(() => FormulaOperatorID);

                }

            }
        }
    }

    [Serializable]
    public class FormulaOperatorViewModelCollection : DeepObservableCollection<FormulaOperatorViewModel>
    {
        public FormulaOperatorViewModelCollection(IEnumerable<FormulaOperatorViewModel> list) : base(list)
        {

        }
        /// <summary>
        /// Wraps each model in a new view model before chaining to the other constructor.
        /// </summary>
        public FormulaOperatorViewModelCollection(IEnumerable<FormulaOperator> list) : this(list.Select(p => new FormulaOperatorViewModel(p)))
        {

        }
    }    
}
