/*
 * Holds arrangement view models as an observable collection. The second constructor turns each
 * model into a view model through a factory the caller supplies, so the caller decides which
 * concrete view model type is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    [Serializable]
    public class ArrangementBaseViewModelCollection<T, V> : DeepObservableCollection<T> where T : ArrangementBaseViewModel<V> where V : ArrangementBase, new() {
        public ArrangementBaseViewModelCollection(IEnumerable<T> list)
            : base(list) {
        }

        public ArrangementBaseViewModelCollection(IEnumerable<V> list, Func<V, T> callBack)
            : this(list.Select(p => callBack(p))) {
        }
    }
}
