/*
 * Makes an arrangement status ID bindable. Its collection wraps each status model in a fresh view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    [Serializable]
    public class ArrangementStatusViewModel : ViewModelBase<ArrangementStatus> {
        public ArrangementStatusViewModel(ArrangementStatus model)
            : base(model) {
        }

        /// <summary>
        /// Writes through to the model and notifies only on a real change.
        /// </summary>
        public int ArrangementStatusID {
            get { return Model.ArrangementStatusID; }
            set {
                if (Model.ArrangementStatusID != value) {
                    Model.ArrangementStatusID = value;
                    OnPropertyChanged(() => ArrangementStatusID);
                }
            }
        }
    }

    [Serializable]
    public class ArrangementStatusViewModelCollection : DeepObservableCollection<ArrangementStatusViewModel> {
        public ArrangementStatusViewModelCollection(IEnumerable<ArrangementStatusViewModel> list)
            : base(list) {
        }

        /// <summary>
        /// Maps each status model to a new view model before passing the sequence to the base
        /// collection.
        /// </summary>
        public ArrangementStatusViewModelCollection(IEnumerable<ArrangementStatus> list)
            : this(list.Select(p => new ArrangementStatusViewModel(p))) {
        }
    }
}
