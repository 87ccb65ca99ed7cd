/*
 * Binds a formula expression item through the shared FormulaItemViewModel base, which supplies its
 * ID and expression type, and pairs it with a collection type filled from view models or from
 * models.
 */
using System;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Collections;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Common
{    
    [Serializable]
    public class FormulaExpressionViewModel : FormulaItemViewModel<FormulaExpression>
    {
        public FormulaExpressionViewModel(FormulaExpression model) : base(model)
        {
        }
    }

    [Serializable]
    public class FormulaExpressionViewModelCollection : FormulaItemViewModelCollection<FormulaExpressionViewModel, FormulaExpression>
    {
        public FormulaExpressionViewModelCollection(IEnumerable<FormulaExpressionViewModel> list) : base(list)
        {

        }
        /// <summary>
        /// Passes a factory to the base so each model gets its own new FormulaExpressionViewModel.
        /// </summary>
        public FormulaExpressionViewModelCollection(IEnumerable<FormulaExpression> list) : base(list, p => new FormulaExpressionViewModel(p))
        {

        }
    }    
}
