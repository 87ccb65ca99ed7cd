/*
 * Exposes an arrangement frequency's ID and day count as bindable properties; the description
 * comes from the base class. The collection class wraps each frequency model in a new view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    [Serializable]
    public class ArrangementFrequencyViewModel : DescriptionBaseViewModel<ArrangementFrequency> {
        public ArrangementFrequencyViewModel(ArrangementFrequency model)
            : base(model) {
        }

        /// <summary>
        /// The setter raises notification only when the ID actually changes.
        /// </summary>
        public int ArrangementFrequencyID {
            get { return Model.ArrangementFrequencyID; }
            set {
                if (Model.ArrangementFrequencyID != value) {
                    Model.ArrangementFrequencyID = value;
                    OnPropertyChanged(() => ArrangementFrequencyID);
                }
            }
        }

        /// <summary>
        /// Day count for the frequency, passed straight through to Model.NoOfDays.
        /// </summary>
        public int NoOfDays {
            get { return Model.NoOfDays; }
            set {
                if (Model.NoOfDays != value) {
                    Model.NoOfDays = value;
                    OnPropertyChanged(() => NoOfDays);
                }
            }
        }
    }

    [Serializable]
    public class ArrangementFrequencyViewModelCollection : DeepObservableCollection<ArrangementFrequencyViewModel> {
        public ArrangementFrequencyViewModelCollection(IEnumerable<ArrangementFrequencyViewModel> list)
            : base(list) {
        }

        /// <summary>
        /// Each model gets its own new view model, so repeated construction produces distinct
        /// wrappers for the same models.
        /// </summary>
        public ArrangementFrequencyViewModelCollection(IEnumerable<ArrangementFrequency> list)
            : this(list.Select(p => new ArrangementFrequencyViewModel(p))) {
        }
    }
}
