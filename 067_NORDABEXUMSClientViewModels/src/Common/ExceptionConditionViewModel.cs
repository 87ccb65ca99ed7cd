/*
 * Makes an exception condition's ID bindable on top of the inherited description. Its collection
 * wraps each condition model in a new view model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    [Serializable]
    public class ExceptionConditionViewModel : DescriptionBaseViewModel<ExceptionCondition> {
        public ExceptionConditionViewModel(ExceptionCondition model) : base(model) { }

        /// <summary>
        /// Notifies only when the ID actually changes.
        /// </summary>
        public int ExceptionConditionID {
            get { return Model.ExceptionConditionID; }
            set {
                if (Model.ExceptionConditionID != value) {
                    Model.ExceptionConditionID = value;
                    OnPropertyChanged(() => ExceptionConditionID);
                }
            }
        }
    }

    [Serializable]
    public class ExceptionConditionViewModelCollection : DeepObservableCollection<ExceptionConditionViewModel> {
        public ExceptionConditionViewModelCollection(IEnumerable<ExceptionConditionViewModel> list)
            : base(list) {
        }

        /// <summary>
        /// Each model is wrapped in a fresh ExceptionConditionViewModel before being passed to the
        /// base collection.
        /// </summary>
        public ExceptionConditionViewModelCollection(IEnumerable<ExceptionCondition> list)
            : this(list.Select(p =>  new ExceptionConditionViewModel(p))) {
        }
    }
}
