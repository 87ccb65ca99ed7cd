/*
 * Wraps a formula expression type for binding, passing its numeric ID straight through to the
 * model, and supplies an observable collection built from view models or from models.
 * FormulaBuilderViewModel fills this same model ID from a FormulaExpressionKind value.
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
    public class FormulaExpressionTypeViewModel : DescriptionBaseViewModel<FormulaExpressionType>
    {
        public FormulaExpressionTypeViewModel(FormulaExpressionType model) : base(model)
        {
        }

        public int FormulaExpressionTypeID
        {
            get
            {
                return Model.FormulaExpressionTypeID;

            }
            // Writes through to the model and raises a change only when the value differs.
            set
            {
                if (Model.FormulaExpressionTypeID != value)
                {
                    Model.FormulaExpressionTypeID = value;
                    OnPropertyChanged(() => FormulaExpressionTypeID);

                }

            }
        }
    }

    [Serializable]
    public class FormulaExpressionTypeViewModelCollection : DeepObservableCollection<FormulaExpressionTypeViewModel>
    {
        public FormulaExpressionTypeViewModelCollection(IEnumerable<FormulaExpressionTypeViewModel> list) : base(list)
        {

        }
        /// <summary>
        /// Wraps each model in a new view model, then chains to the view-model constructor.
        /// </summary>
        public FormulaExpressionTypeViewModelCollection(IEnumerable<FormulaExpressionType> list) : this(list.Select(p => new FormulaExpressionTypeViewModel(p)))
        {

        }
    }    
}
