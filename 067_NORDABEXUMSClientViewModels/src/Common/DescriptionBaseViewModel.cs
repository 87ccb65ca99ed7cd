/*
 * Abstract base that makes the Description of any description-bearing model bindable, notifying
 * only when the text changes.
 */
using System;
using System.Diagnostics;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    [Serializable]
    [DebuggerDisplay("{Description}")]
    public abstract class DescriptionBaseViewModel<T> : ViewModelBase<T> where T : DescriptionBase, new() {
        public DescriptionBaseViewModel(T model)
            : base(model) {
        }

        public string Description {
            get { return Model.Description; }
            set {
                if (Model.Description == value)
                    return;
                Model.Description = value;
                OnPropertyChanged(() => Description);
            }
        }
    }
}
