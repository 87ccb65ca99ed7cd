/*
 * Holds formula view models in a DeepObservableCollection. The second constructor wraps each
 * Formula model in a new FormulaViewModel and passes the results to the first constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [Serializable]
    public class FormulaViewModelCollection : DeepObservableCollection<FormulaViewModel>
    {
        public FormulaViewModelCollection(IEnumerable<FormulaViewModel> list)
            : base(list)
        {
        }

        public FormulaViewModelCollection(IEnumerable<Formula> list)
            : this(list.Select(p => new FormulaViewModel(p)))
        {
        }

    }
}
