/*
 * View model over a VariableDetail that stores nothing itself. Each property reads and writes the
 * model's value directly and raises PropertyChanged only when the new value differs. A companion
 * collection wraps a list of details as a deep observable collection, with one view model per
 * model.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using System;
    using System.Collections.Generic;
    using Collections;
    using Shared.Models.Common;
    using SDK.Common.Utils.Extensions;
    using System.Linq;

    [Serializable]
    public class VariableDetailViewModel : ViewModelBase<VariableDetail>
    {
        /// <summary>
        /// Writing false into the model means a detail loaded with PendingDeletion set starts out
        /// unmarked.
        /// </summary>
        public VariableDetailViewModel(VariableDetail model) : base(model)
        {
            PendingDeletion = false;
        }

        public int Id
        {
            get
            {
                return Model.Id;
            }
            set
            {
                if (Model.Id != value)
                {
                    Model.Id = value;
                    OnPropertyChanged(() => Id);
                }
            }
        }

        public DateTime EffectiveFrom
        {
            get
            {
                return Model.EffectiveFrom;
            }
            set
            {
                if (Model.EffectiveFrom != value)
                {
                    Model.EffectiveFrom = value;
                    OnPropertyChanged(() => EffectiveFrom);
                }
            }
        }

        public DateTime EffectiveTo
        {
            get
            {
                return Model.EffectiveTo;
            }
            set
            {
                if (Model.EffectiveTo != value)
                {
                    Model.EffectiveTo = value;
                    OnPropertyChanged(() => EffectiveTo);
                }
            }
        }

        public decimal Value
        {
            get
            {
                return Model.Value;
            }
            set
            {
                if (Model.Value != value)
                {
                    Model.Value = value;
                    OnPropertyChanged(() => Value);
                }
            }
        }

        /// <summary>
        /// Stored on the model rather than in the view model, so anything holding the model sees
        /// the deletion mark too.
        /// </summary>
        public bool PendingDeletion
        {
            get
            {
                return Model.PendingDeletion;
            }
            set
            {
                if (Model.PendingDeletion != value)
                {
                    Model.PendingDeletion = value;
                    OnPropertyChanged(() => PendingDeletion);
                }
            }
        }
    }

    [Serializable]
    public class VariableDetailViewModelCollection : DeepObservableCollection<VariableDetailViewModel>
    {
        public VariableDetailViewModelCollection(IEnumerable<VariableDetailViewModel> list) : base(list) { }
        
        /// <summary>
        /// Projects each model into a new VariableDetailViewModel and passes that sequence to the
        /// other constructor.
        /// </summary>
        public VariableDetailViewModelCollection(IEnumerable<VariableDetail> list) : this(list.Select(p => new VariableDetailViewModel(p))) { }
    }
}
