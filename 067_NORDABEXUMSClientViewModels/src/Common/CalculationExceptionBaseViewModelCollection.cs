/*
 * Observable collection of calculation-exception view models. The second constructor maps each
 * model through a caller-supplied factory, which decides the concrete view model type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    [Serializable]
    public class CalculationExceptionBaseViewModelCollection<T, V> : DeepObservableCollection<T> where T : CalculationExceptionBaseViewModel<V> where V : CalculationExceptionBase, new() {
        public CalculationExceptionBaseViewModelCollection(IEnumerable<T> list)
            : base(list) {
        }

        public CalculationExceptionBaseViewModelCollection(IEnumerable<V> list, Func<V, T> callBack)
            : this(list.Select(p => callBack(p))) {
        }
    }
}
